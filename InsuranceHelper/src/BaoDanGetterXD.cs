/*
 * Fetches motor-insurance policy data from two kinds of remote service: legacy JSP pages read as
 * GBK-encoded HTML or form posts, and a JSON API that needs a JWT token. Each JSON entry point
 * first gets a token for the account in MyApplication.CurInsCompInfo. It then loads the user's
 * organisation codes into the shared static list, which later requests use as loginComCode and
 * step through when a query's resultMsg is not "请求成功". GetPolicyNo picks one search key, and
 * ReturnList turns the response rows, plus later pages when asked, into SelectData entries kept in
 * the shared selectlist. getBaoDanHtml4XXD chains the policy lookup, the renewal check and
 * proposal initialisation into one JSON string.
 */
using InsuranceHelper.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

namespace InsuranceHelper
{
    class BaoDanGetterXD
    {
        /// <summary>
        /// 查保单
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        public static string getBaoDanHtml4XD(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string html = "";
            string html2 = "";
            string html3 = "";
            string html4 = "";
            // Template placeholders: {0} is the policy number and {1} the risk code, which appears
            // twice, once as a path segment and once as the RiskCode query value.
            string syxurl = "http://" + hostaddr + "/prpall/{1}/tbcbpg/UIPrPoEn{1}Show.jsp?BIZTYPE=POLICY&BizNo={0}&SHOWTYPE=SHOW&RiskCode={1}";
            // {0} takes the query number that getParam pulls from the first page, and {1} takes
            // the policy number.
            string bizno_url = "http://" + hostaddr + "/prpall/indiv/bi/tbcbpg/UIPrPoEnBIDemandClaimInfo.jsp?BIZTYPE=POLICY&Query_sequence_no={0}&PolicyNo={1}";
            string getquery_url = "http://" + hostaddr + "/payment/processJFCDManage.do?ActionType=jfcdQuery";
            // When both numbers are given, the commercial number wins. When both are empty,
            // neither branch runs and the method returns an empty string.
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                // Substring(9, 4) needs a number of at least 13 characters, or it throws. A
                // commercial entry whose characters 9–12 contain 0507 gets the error message back
                // instead of a query.
                if (syxbaodanNo.Substring(9, 4).Contains("0507"))
                {
                    html4 = "录入错误:您录入的为交强险保单，请选择交强险！";
                    return html4;
                }
                syxurl = String.Format(syxurl, syxbaodanNo, "0518");
                // The show page is fetched first because it carries fm.query_no, which the second
                // request for claim information needs.
                html = HttpUtil.httpGetData(syxurl, Encoding.GetEncoding("gbk"));
                //获取bizNo 和 polic
                html2 = HttpUtil.httpGetData(String.Format(bizno_url, getParam(html), syxbaodanNo), Encoding.GetEncoding("gbk"));
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                string cmpcode = jqxbaodanNo.Substring(10, 4);
                // This mirrors the commercial check: a compulsory entry whose characters 9–12
                // contain 0518 is rejected with a message.
                if (jqxbaodanNo.Substring(9, 4).Contains("0518"))
                {
                    html4 = "录入错误:您录入的为商业险保单，请选择商业险！";

                    return html4;
                }
                // This branch fetches only the show page, so html2 stays empty and the result is
                // that single page.
                syxurl = String.Format(syxurl, jqxbaodanNo, "0507");
                html = HttpUtil.httpGetData(syxurl, Encoding.GetEncoding("gbk"));
            }
            // The two pages are joined as raw HTML with no separator.
            return html + html2;
        }
        /// <summary>
        /// 查清单
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        public static string getBaoDanHtml4XD_DATE(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string html = "";
            string qdUrl = "http://" + hostaddr + "/payment/processJFCDManage.do?ActionType=jfcdQuery";//清单url
            // Form body for the list query. {0} occurs twice, so the proposal number fills both
            // certiNo1 and certiNo2. %3D, %3E%3D and %3C%3D are the URL-encoded operators "=",
            // ">=" and "<=".
            string pageQD = "certiType=&certiNo1={0}&certiNo2={0}&certiNoList=&poaType=&certiStatus=&comCode=&comName=&handler1Code=&handler1Name=&agentCode=&agentName=&riskCode=&riskName=&contractNoSign=%3D&contractNo=&licenseNoSign=%3D&licenseNo=&validDateSignBeg=%3E%3D&validDateBeg=&validHoursBeg=&validDateSignEnd=%3C%3D&validDateEnd=&validHoursEnd=&accDateSignBeg=%3E%3D&accDateBeg=&accDateSignEnd=%3C%3D&accDateEnd=&JFCDQueryLimitMonths=1&billAcceptDateSignBeg=%3E%3D&billAcceptDateBeg=&billAcceptDateSignEnd=%3C%3D&billAcceptDateEnd=&billNoSign=%3D&billNo=&poaCodeSign=%3D&poaCode=&customNoSign=%3D&customNo=&posNoSign=%3D&posNo=&operatorCode=&operatorName=&appliNameSign=%3D&appliName=";
            pageQD = String.Format(pageQD, toubaodanNo);
            // post1 posts the form twice so that cookies set by the first response go with the
            // second.
            html = post1(qdUrl, pageQD);
            return html;
        }

        /// <summary>
        /// Shared by all static methods: getLoginComInfo refills it, and getXuBaoInfo,
        /// getProposalInfo, proposalNoIntialize, getPostJsonData and GetPolicyNo read it. Indexing
        /// list[0] throws if no organisation has been loaded yet.
        /// </summary>
        private static List<string> list = new List<string>();   //通过账号获取到的归属机构列表
        #region
        /// <summary>
        /// 获取平台返回的参数
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private static string getParam(string html)
        {
            // The character class removes newline, carriage return, tab and '|' characters, so the
            // assignment found next cannot be split across lines.
            html = System.Text.RegularExpressions.Regex.Replace(html, @"[\n|\r|\t]", "");  //去掉回车
            // The lookbehind and lookahead capture only the text between "fm.query_no.value = '"
            // and the next "';". The dots in the prefix are regex wildcards, not literal dots.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("(?<=fm.query_no.value = ').*?(?=';)");
            System.Text.RegularExpressions.Match m = re.Match(html);
            // With no match, Match.ToString gives an empty string, so the follow-up URL gets an
            // empty Query_sequence_no.
            return m.ToString();
        }
        #endregion

        /// <summary>
        ///国任--汽车 查止 
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        public static string getBaoDanHtml4XXD(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // With no commercial number, the compulsory number is used for every lookup below.
            if (string.IsNullOrEmpty(syxbaodanNo))
            {
                syxbaodanNo = jqxbaodanNo;
            }

            // With no selected account, the first entry of UserPwdList is copied in, so that list
            // must hold at least one entry.
            if (MyApplication.CurInsCompInfo.AccountInfo == null)
            {
                List<AccountInfo> userPwdList = MyApplication.CurInsCompInfo.UserPwdList;
                MyApplication.CurInsCompInfo.AccountInfo = new AccountInfo();
                MyApplication.CurInsCompInfo.AccountInfo.UserName = userPwdList[0].UserName;
                MyApplication.CurInsCompInfo.AccountInfo.Password = userPwdList[0].Password;
            }
             
                // Order matters: the token authorises every call after it, and getLoginComInfo
                // must fill the organisation list before getProposalInfo and proposalNoIntialize
                // can retry across it.
                string token = getToken();
                string ComCode = getLoginComInfo(token);
                // The returned payload holds the policy numbers and risk codes split into CI and
                // BI slots, or empty strings when nothing was found.
                RequestPayloadXd requestPayloadXd = getProposalInfo(token, ComCode,syxbaodanNo);//获取到保险单号

                // getXuBaoInfo gets its own token and reloads the organisation list before it
                // queries.
                string xubaotype = getXuBaoInfo(syxbaodanNo);//判断是 新保 还是 续保
                string jsonObj = proposalNoIntialize(requestPayloadXd, token, ComCode);
                // JObject.Parse throws if the initialisation response is not a JSON object.
                JObject jo = JObject.Parse(jsonObj);
                JObject jo2 = new JObject
            {
                { "turnInsuStatu", xubaotype}
            };
                // Merge adds turnInsuStatu at the top level of the response, so the caller gets
                // the proposal data and the new-or-renewal label in one object.
                jo.Merge(jo2);
                string data = jo.ToString();//因为data提交是字符串

                return data;
            

        }

        /// <summary>
        /// Queries the policy under the first organisation with queryConfine "0". resultCode "1"
        /// gives "新保", "0" gives "续保", and any other code, an unparsable reply or an empty PolicyNo
        /// gives an empty string.
        /// </summary>
        public static string getXuBaoInfo(string PolicyNo)
        {
            string result = "";
            string login_username = MyApplication.CurInsCompInfo.AccountInfo.UserName.Trim();
            string token = getToken();
            string ComCode = getLoginComInfo(token);
            string url0 = "https://rbt.guorenpcic.com/api/grecar/proposalSearch/queryPrpallPolicyInfo";//校验续保
            string len = "";
            if (!string.IsNullOrEmpty(PolicyNo))
            {
                JObject parm_json = new JObject();
                parm_json.Add("isPrint", "-1");
                parm_json.Add("loginComCode", list[0]);
                parm_json.Add("loginUserCode", login_username);
                parm_json.Add("pageCount", "10");
                parm_json.Add("othFlag1", ".1");
                parm_json.Add("queryConfine", "0");
                parm_json.Add("policyNo", PolicyNo);
                parm_json.Add("pageNum", "1");
                string reJson = post(url0, parm_json.ToString(), token);
                if (reJson != null)
                {
                    JObject jsonObj = JsonConvert.DeserializeObject(reJson) as JObject;
                    if (jsonObj != null)
                    {
                        string resultCode = jsonObj["resultCode"].ToString();
                        if (resultCode.Equals("1"))
                        {
                            len = "新保";

                        }
                        else if (resultCode.Equals("0"))
                        {
                            len = "续保";
                        }
                    }
                }
            }
            return len;
        }

        /// <summary>
        /// Posts the trimmed username and password as JSON with an empty Authorization header, then
        /// reads data.token from the reply. It throws if the reply is not JSON or lacks data or
        /// token.
        /// </summary>
        private static string getToken()
        {
            string token = "";
            string loginURL = "https://rbt.guorenpcic.com/api/auth/jwt/token";
            JObject json = new JObject();
            string username = MyApplication.CurInsCompInfo.AccountInfo.UserName;
            string password = MyApplication.CurInsCompInfo.AccountInfo.Password;
            if (!string.IsNullOrEmpty(username))
            {
                username = username.Trim();
            }
            if (!string.IsNullOrEmpty(password))
            {
                password = password.Trim();
            }

            json.Add("username", username);
            json.Add("password", password);

            string ss1 = "{'password':'" + MyApplication.CurInsCompInfo.AccountInfo.Password + "','username':'" + MyApplication.CurInsCompInfo.AccountInfo.UserName + "'}";
            string resultStr = post(loginURL, json.ToString());
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(resultStr);
            string data = jsonObj["data"].ToString();
            // data is turned back into text and parsed again so that its token field can be read.
            token = JObject.Parse(data).GetValue("token").ToString();
            return token;
        }

        /// <summary>
        /// Returns the first comCode from the organisation list the API gives for the user, or an
        /// empty string.
        /// </summary>
        private static string getLoginComInfo(string token)
        {
            string result = "";
            string url1 = "https://rbt.guorenpcic.com/api/ims/utiUserLoginGrade/getLoginComInfo";//机构列表
            JObject parm_json_1 = new JObject();
            parm_json_1.Add("userCode", MyApplication.CurInsCompInfo.AccountInfo.UserName.Trim());
            string getComList = post(url1, parm_json_1.ToString(), token);
            // The "as" cast yields null when the reply is not a JSON array. In that case list
            // keeps whatever it held before.
            JArray jsonObj = JsonConvert.DeserializeObject(getComList) as JArray;
            if (jsonObj != null && jsonObj.Count > 0)
            {
                result = Convert.ToString(jsonObj[0]["comCode"]);
                // On a non-empty reply, list is cleared and refilled, so it matches the latest
                // response in the server's order.
                if (list.Count > 0)
                {
                    list.Clear();
                }
                for (int i = 0; i < jsonObj.Count; i++)
                {
                    list.Add(jsonObj[i]["comCode"].ToString());
                }
            }
            return result;
        }

        

        /// <summary>
        /// Carries the CI and BI policy numbers and risk codes from getProposalInfo to
        /// proposalNoIntialize.
        /// </summary>
        private class RequestPayloadXd
        {
            /// <summary>
            /// All fields start as empty strings, not null: proposalNoIntialize compares them with
            /// "", and empty slots go into the request JSON as "" rather than null.
            /// </summary>
            public RequestPayloadXd()
            {
                bizNoBI = "";
                bizNoCI = "";
                riskCodeBI = "";
                riskCodeCI = "";
            }

            public string bizNoBI { get; set; }
            public string bizNoCI { get; set; }
            public string riskCodeBI { get; set; }
            public string riskCodeCI { get; set; }
        }

        /// <summary>
        /// Looks up the policy, then puts the first data row's policy numbers and risk codes into a
        /// RequestPayloadXd.
        /// </summary>
        private static RequestPayloadXd getProposalInfo(string token, string ComCode,string policyNo)
        {
            RequestPayloadXd requestPayloadXd = new RequestPayloadXd();
            string result = "";
            string getProposalurl = "https://rbt.guorenpcic.com/api/grecar/proposalSearch/queryPrpallPolicyInfo";
            JObject parm_json_getProposal = new JObject();
            parm_json_getProposal.Add("loginUserCode", MyApplication.CurInsCompInfo.AccountInfo.UserName);
            // The first attempt sends an empty organisation and query scope, and the retries below
            // fill them in only if this one fails.
            parm_json_getProposal.Add("loginComCode", "");
            parm_json_getProposal.Add("queryConfine", "");
            parm_json_getProposal.Add("pageNum", "1");
            parm_json_getProposal.Add("pageCount", "10");
            parm_json_getProposal.Add("policyNo", policyNo);

            string re_policyNoJson = post(getProposalurl, parm_json_getProposal.ToString(), token);
            JObject policyNoJson = JsonConvert.DeserializeObject(re_policyNoJson) as JObject;
            if (policyNoJson != null)
            {
                string resultCode = policyNoJson["resultCode"].ToString();
                string resultMsg = policyNoJson["resultMsg"].ToString();
                if (policyNoJson["resultMsg"].ToString() != "请求成功")
                {
                    // Tries queryConfine "0", "1" and "2" in turn, and for each one every
                    // organisation in list, stopping at the first reply whose resultMsg is "请求成功".
                    for (int x = 0; x < 3; x++)
                    {
                        parm_json_getProposal["queryConfine"] = x.ToString();
                        for (int i = 0; i < list.Count; i++)
                        {
                            parm_json_getProposal["loginComCode"] = list[i];
                            re_policyNoJson = post(getProposalurl, parm_json_getProposal.ToString(), token);
                            policyNoJson = JsonConvert.DeserializeObject(re_policyNoJson) as JObject;
                            if (policyNoJson["resultMsg"].ToString() == "请求成功")
                            {
                                break;
                            }
                        }
                        // The reply is parsed again here so the outer check sees the last response
                        // even when list is empty and the inner loop never ran.
                        policyNoJson = JsonConvert.DeserializeObject(re_policyNoJson) as JObject;
                        if (policyNoJson["resultMsg"].ToString() == "请求成功")
                        {
                            break;
                        }
                    }
                    // After the loops this holds the successful reply, or the last failed one if
                    // no combination worked.
                    policyNoJson = JsonConvert.DeserializeObject(re_policyNoJson) as JObject;
                }
            }
            if (policyNoJson != null)
            {
                JArray ja = JArray.Parse(policyNoJson["data"].ToString());
                if (ja.Count > 0)
                {
                    // policyNo and riskCode in each row are JSON arrays. For example, policyNo
                    // ["A","B"] gives bizNoCI "A" and bizNoBI "B", and a single-element array
                    // leaves the BI slot empty.
                    JArray polic_JA = JArray.Parse(ja[0]["policyNo"].ToString());
                    JArray code_JA = JArray.Parse(ja[0]["riskCode"].ToString());
                    requestPayloadXd.bizNoCI = polic_JA[0].ToString();
                    if (polic_JA.Count > 1)
                    {
                        requestPayloadXd.bizNoBI = polic_JA[1].ToString();

                    }
                    requestPayloadXd.riskCodeCI = code_JA[0].ToString();
                    if (code_JA.Count > 1)
                    {
                        requestPayloadXd.riskCodeBI = code_JA[1].ToString();

                    }
                }
            }

            return requestPayloadXd;



        }

        /// <summary>
        /// Asks the API to initialise a proposal from the found policy and returns the raw response
        /// text.
        /// </summary>
        private static string proposalNoIntialize(RequestPayloadXd requestPayloadXd, string token, string ComCode)
        {
            string loginRiskCode = requestPayloadXd.riskCodeBI != "" && requestPayloadXd.riskCodeCI == "" ? requestPayloadXd.riskCodeBI : "0500";

            loginRiskCode = requestPayloadXd.riskCodeBI == "" && requestPayloadXd.riskCodeCI != "" ? requestPayloadXd.riskCodeCI : "0500";

            string inputType = "";
            // Maps loginRiskCode to the inputType the endpoint expects. Any code other than the
            // three listed leaves inputType empty.
            switch (loginRiskCode)
            {
                case "0507":
                    inputType = "11";
                    break;
                case "0518":
                    inputType = "21";
                    break;
                case "0500":
                    inputType = "31";
                    break;
            }


            string result = "";
            string proposalNoURL = "https://rbt.guorenpcic.com/api/grecar/ecar/proposalNoIntialize";
            JObject parm_json_proposalNo = new JObject();
            parm_json_proposalNo.Add("loginUserCode", MyApplication.CurInsCompInfo.AccountInfo.UserName);
            parm_json_proposalNo.Add("editType", "EditType_PolicyQuery");
            parm_json_proposalNo.Add("inputSource", "InputSource_PolicyCopy");
            parm_json_proposalNo.Add("bizNoBI", requestPayloadXd.bizNoBI);
            parm_json_proposalNo.Add("riskCodeBI", requestPayloadXd.riskCodeBI);
            parm_json_proposalNo.Add("bizNoCI", requestPayloadXd.bizNoCI);
            parm_json_proposalNo.Add("loginComCode", ComCode);
            parm_json_proposalNo.Add("userCode", MyApplication.CurInsCompInfo.AccountInfo.UserName);
            parm_json_proposalNo.Add("agentClerkFlag", "");
            parm_json_proposalNo.Add("loginRiskCode", loginRiskCode);
            parm_json_proposalNo.Add("inputType", inputType);

            string re_proposalNo = post(proposalNoURL, parm_json_proposalNo.ToString(), token);
            // Reply length stands in for success here. A reply under 500 characters starts a retry
            // over each organisation, which stops at the first reply longer than 10000 characters.
            if (re_proposalNo.Length < 500)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    parm_json_proposalNo["loginComCode"] = list[i];
                    re_proposalNo = post(proposalNoURL, parm_json_proposalNo.ToString(), token);
                    if (re_proposalNo.Length > 10000)
                    {
                        break;
                    }
                }
            }
            // If no retry passes the length test, this is the reply from the last organisation
            // tried.
            return re_proposalNo;
        }

        //查询失败时切换查询范围和机构重试
        private static JObject getPostJsonData(string reJson, string getTokenurl, JObject json, string token)
        {
            // Changes the given request object in place. If reJson is not a JSON object or already
            // reports success, json comes back unchanged.
            JObject jo = JsonConvert.DeserializeObject(reJson) as JObject;
            if (jo != null)
            {
                string resultCode = jo["resultCode"].ToString();
                string resultMsg = jo["resultMsg"].ToString();
                if (jo["resultMsg"].ToString() != "请求成功")
                {
                    // The inner break leaves the organisation loop and the check after it ends the
                    // scope loop, so the returned object holds the scope and organisation that
                    // succeeded.
                    for (int x = 0; x < 3; x++)
                    {
                        json["queryConfine"] = x.ToString();
                        for (int i = 0; i < list.Count; i++)
                        {
                            json["loginComCode"] = list[i];
                            reJson = post(getTokenurl, json.ToString(), token);
                            jo = JsonConvert.DeserializeObject(reJson) as JObject;
                            if (jo["resultMsg"].ToString() == "请求成功")
                            {
                                break;
                            }
                        }
                        if (jo["resultMsg"].ToString() == "请求成功")
                        {
                            break;
                        }
                    }
                }
            }
            // The caller posts the returned object again to get the data. If no combination
            // succeeds, it still holds queryConfine "2" and the last organisation in list.
            return json;
        }

        /// <summary>
        /// The result of the latest search. ReturnList replaces it on each call, and GetPolicyNo
        /// returns it.
        /// </summary>
        static List<SelectData> selectlist = null;
        /// <summary>
        /// 查询保批单
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="man">投保人姓名</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="PolicyNo">保单号</param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string carNo, string PolicyNo, DateTime? datetime)
        {
            // Only one search runs, chosen in this order: policy number, then plate number, then
            // insured name, then the date.
            string token = "";
            string name = MyApplication.CurInsCompInfo.AccountInfo.UserName.Trim();
            // With an empty user name, no request is made and the previous result is returned,
            // which is null before any search has run.
            if (string.IsNullOrEmpty(name))
            {
                return selectlist;
            }
            token = getToken();
            // The organisation list must be loaded here, because every branch below reads list[0].
            string ComCode = getLoginComInfo(token);
            string url0 = "https://rbt.guorenpcic.com/api/grecar/proposalSearch/queryPrpallPolicyInfo";//保单
            if (!string.IsNullOrEmpty(PolicyNo))
            {
                JObject getPolicyNOobj = new JObject();
                getPolicyNOobj.Add("isPrint", "-1");
                getPolicyNOobj.Add("loginComCode", list[0]);
                getPolicyNOobj.Add("loginUserCode", name);
                getPolicyNOobj.Add("pageCount", "10");
                getPolicyNOobj.Add("queryConfine", "0");
                getPolicyNOobj.Add("policyNo", PolicyNo);
                getPolicyNOobj.Add("pageNum", "1");
                // The policy-number search uses the HttpHelper-based post, while the plate and
                // name searches below use PostJson, which also sends cookies.
                string reJson = post(url0, getPolicyNOobj.ToString(), token);
                if (reJson != null)
                {
                    JObject jo = JsonConvert.DeserializeObject(reJson) as JObject;
                    if (jo != null)
                    {
                        string resultMsg = jo["resultMsg"].ToString();
                        if (jo["resultMsg"].ToString() != "请求成功")
                        {
                            // On failure, the query scope and organisation are switched to the
                            // first combination that succeeds, and the search is sent once more
                            // with them.
                            getPolicyNOobj = getPostJsonData(reJson, url0, getPolicyNOobj, token);
                            reJson = post(url0, getPolicyNOobj.ToString(), token);
                        }
                    }
                }
                // With no parameters passed, ReturnList does not fetch further pages. Its result
                // is read back through selectlist at the end.
                ReturnList(reJson, null, "");
            }
            else if (!string.IsNullOrEmpty(carNo))
            {
                JObject carNoObj = new JObject();
                carNoObj.Add("isPrint", "-1");
                carNoObj.Add("loginComCode", list[0]);
                carNoObj.Add("loginUserCode", name);
                carNoObj.Add("pageCount", "10");
                carNoObj.Add("queryConfine", "0");
                carNoObj.Add("licenseNo", carNo);
                carNoObj.Add("pageNum", "1");
                string reJson = PostJson(url0, carNoObj.ToString(), token);
                if (reJson != null)
                {
                    JObject jo = JsonConvert.DeserializeObject(reJson) as JObject;
                    if (jo != null)
                    {
                        string resultMsg = jo["resultMsg"].ToString();
                        if (jo["resultMsg"].ToString() != "请求成功")
                        {
                            carNoObj = getPostJsonData(reJson, url0, carNoObj, token);
                            reJson = PostJson(url0, carNoObj.ToString(), token);//重新得到json

                        }
                    }
                }
                ReturnList(reJson, null, "");
            }
            else if (!string.IsNullOrEmpty(man))
            {
                JObject NameObj = new JObject();
                NameObj.Add("isPrint", "-1");
                NameObj.Add("loginComCode", list[0]);
                NameObj.Add("loginUserCode", name);
                NameObj.Add("pageCount", "10");
                // The name search starts from queryConfine "1", while the policy and plate
                // searches start from "0".
                NameObj.Add("queryConfine", "1");
                NameObj.Add("insuredName", man);
                NameObj.Add("pageNum", "1");

                string reJson = PostJson(url0, NameObj.ToString(), token);
                if (reJson != null)
                {
                    JObject jo = JsonConvert.DeserializeObject(reJson) as JObject;
                    if (jo != null)
                    {
                        string resultMsg = jo["resultMsg"].ToString();
                        if (jo["resultMsg"].ToString() != "请求成功")
                        {
                            NameObj = getPostJsonData(reJson, url0, NameObj, token);
                            reJson = PostJson(url0, NameObj.ToString(), token);
                        }
                    }
                }
                ReturnList(reJson, null, "");
            }
            else
            {



                // This branch is reached only when no other key is given, and datetime.Value
                // throws if datetime is null.
                string currentDate = datetime.Value.ToString("yyyy-MM-dd");
                JObject DatePeriodObj = new JObject();
                DatePeriodObj.Add("isPrint", "-1");
                DatePeriodObj.Add("loginComCode", list[0]);
                DatePeriodObj.Add("loginUserCode", name);
                DatePeriodObj.Add("pageCount", "10");
                DatePeriodObj.Add("queryConfine", "1");
                // The window covers the whole chosen day, from "yyyy-MM-dd 00:00:00" to
                // "yyyy-MM-dd 23:59:59".
                DatePeriodObj.Add("inputEndDate", currentDate + " 23:59:59");
                DatePeriodObj.Add("inputStartDate", currentDate + " 00:00:00");
                // DatePeriodObj1 points to the same object, so it also gets pageNum, which
                // ReturnList then changes page by page.
                var DatePeriodObj1 = DatePeriodObj;
                DatePeriodObj.Add("pageNum", "1");

                string reJson= post(url0, DatePeriodObj.ToString(), token);
                // Only this branch passes the request and token, so only date searches fetch more
                // than the first page.
                List<SelectData> list1 = ReturnList(reJson, DatePeriodObj1, token);//保单
            }





            return selectlist;
        }

        /// <summary>
        /// 返回已保单数据
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static List<SelectData> ReturnList(string html, JObject parm, string token)
        {
            // A new list is created on each call, so earlier results are dropped even if parsing
            // throws below.
            selectlist = new List<SelectData>();
            JObject re_policyNoJson = JObject.Parse(html);
            JArray ja = JArray.Parse(re_policyNoJson["data"].ToString());
            //分页
            if (ja != null && ja.Count > 0)
            {
                // The page count is read from the first row. An empty value skips paging, and a
                // non-numeric one makes int.Parse throw.
                string pageCount = ja[0]["pageCount"].ToString().Trim();
                if (!string.IsNullOrEmpty(pageCount))
                {
                    int Count = int.Parse(pageCount);
                    if (Count > 1 && parm != null)
                    {
                        // Fetches pages 2 to Count. For example, a count of 3 means two more
                        // requests, whose rows are appended to ja before conversion.
                        for (int i = 2; i < Count + 1; i++)
                        {
                            // This overwrites pageNum on the caller's object, so after paging it
                            // holds the last page number.
                            parm["pageNum"] = (i.ToString() ?? "");
                            string url0 = "https://rbt.guorenpcic.com/api/grecar/proposalSearch/queryPrpallPolicyInfo";
                            string reJson = post(url0, parm.ToString(), token);
                            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(reJson);
                            if (jsonObj != null)
                            {
                                JArray dataJA = (JArray)JsonConvert.DeserializeObject(jsonObj["data"].ToString());
                                for (int j = 0; j < dataJA.Count; j++)
                                {
                                    ja.Add(dataJA[j]);
                                }
                            }
                        }
                    }
                }

                foreach (JObject jo in ja)
                {
                    SelectData selectOne = new SelectData();
                    string oneResult = "";
                    string onePolicyNo = "";
                    // The policyNo array's JSON text has its brackets and quotes removed and is
                    // split on commas. Whitespace left from the JSON formatting is trimmed from
                    // each entry.
                    string policyNos = jo["policyNo"].ToString().Replace("[", "").Replace("]", "").Replace("\"", "");
                    string[] result_policyNos = policyNos.Split(',');
                    // A row with several policy numbers becomes one SelectData per number, each
                    // paired with the proposal number at the same position.
                    if (result_policyNos.Length > 1)
                    {
                        for (int i = 0; i < result_policyNos.Length; i++)
                        {
                            selectOne = new SelectData();
                            selectOne.CarNo = jo["licenseNo"].ToString();
                            selectOne.OperationTime = jo["inputDate"].ToString();
                            string appPolicyNos = jo["proposalNo"].ToString().Replace("[", "").Replace("]", "").Replace("\"", "").Replace("\"", "");
                            string[] result_appPolicyNos = appPolicyNos.Split(',');
                            // This needs proposalNo to have at least as many entries as policyNo,
                            // or the index throws.
                            oneResult = result_appPolicyNos[i].Trim();// 投保单
                            onePolicyNo = result_policyNos[i].Trim();//保单
                            // The first empty policy number ends this row, so later numbers in the
                            // same row are skipped.
                            if (string.IsNullOrEmpty(onePolicyNo))
                            {
                                break;
                            }
                            selectOne.PolicyNo = onePolicyNo;
                            selectOne.AppPolicyNo = oneResult;
                            // Characters 9–12 of the policy number set InsuranceType: 0507 gives
                            // "1", 0518 gives "0", and anything else gives "". The number must
                            // have at least 13 characters.
                            string oneCellType = onePolicyNo.Substring(9, 4);
                            if (oneCellType.Equals("0507"))
                            {
                                selectOne.InsuranceType = "1";
                            }
                            else if (oneCellType.Equals("0518"))
                            {
                                selectOne.InsuranceType = "0";
                            }
                            else
                            {
                                selectOne.InsuranceType = "";
                            }
                            selectlist.Add(selectOne);
                        }
                    }
                    else
                    {
                        // A row with a single policy number becomes one SelectData. Commas are
                        // removed from its proposal number instead of being split on.
                        selectOne.CarNo = jo["licenseNo"].ToString();
                        selectOne.OperationTime = jo["inputDate"].ToString();
                        selectOne.PolicyNo = policyNos.Trim();
                        selectOne.AppPolicyNo = jo["proposalNo"].ToString().Replace("[", "").Replace("]", "").Replace("\"", "").Replace(",", "").Trim();
                        string oneCellType = selectOne.PolicyNo.Substring(9, 4);
                        if (oneCellType.Equals("0507"))
                        {
                            selectOne.InsuranceType = "1";
                        }
                        else if (oneCellType.Equals("0518"))
                        {
                            selectOne.InsuranceType = "0";
                        }
                        else
                        {
                            selectOne.InsuranceType = "";
                        }
                        selectlist.Add(selectOne);
                    }
                }
            }
            return selectlist;
        }


        /// <summary>
        /// post
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string post(string url, string param, string token)
        {
            HttpHelper http0 = new HttpHelper();
            HttpItem item0 = new HttpItem()
            {
                URL = url,//URL     必需
                Method = "post",//URL     可选项 默认为Get
                Postdata = param,
                ContentType = "application/json;charset=utf-8"
            };
            item0.Header.Add("Authorization", token);
            HttpResult result0 = http0.GetHtml(item0);
            string resultStr = result0.Html;
            return resultStr;
        }


        /// <summary>
        /// Sends a JSON POST through HttpClient with a 30-second timeout and waits for the reply by
        /// blocking on Result.
        /// </summary>
        private static string PostJson(string url, string param, string token)
        {
            // Automatic cookie handling is turned off so the manual Cookie header below, filled
            // from HttpUtil.getCookie, is the one sent.
            var handler = new HttpClientHandler { UseCookies = false };
            var httpClient = new HttpClient(handler);
            httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.1; Win64; x64; rv:67.0) Gecko/20100101 Firefox/67.0");
            httpClient.Timeout = TimeSpan.FromSeconds(30);
            HttpRequestMessage message = new HttpRequestMessage();
            message.Method = HttpMethod.Post;
            var httpContent = new StringContent(param, Encoding.UTF8, "application/json");
            message.Content = httpContent;
            message.Headers.Add("Cookie", HttpUtil.getCookie(url));
            message.Headers.Add("Authorization", token);

            message.RequestUri = new Uri(url);
            Task<HttpResponseMessage> t1 = httpClient.SendAsync(message);
            var v1 = t1.Result;

            string json1 = v1.Content.ReadAsStringAsync().Result;
            httpClient.Dispose();
            httpClient.Dispose();
            return json1;
        }

        /// <summary>
        /// Used for the token request, which has no token yet.
        /// </summary>
        private static string post(string url, string param)
        {
            return post(url, param, "");
        }


        /// <summary>
        /// Posts a GBK form through the configured proxy twice: the first response's cookies are
        /// added to the stored ones, and the second response's HTML is returned.
        /// </summary>
        private static string post1(string url, string param)
        {
            string cookie = HttpUtil.getCookie(url);
            HttpHelper http0 = new HttpHelper();
            HttpItem item0 = new HttpItem()
            {
                Encoding = Encoding.GetEncoding("gbk"),
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = cookie,
                Referer = "",
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result0 = http0.GetHtml(item0);
            string cookie1 = result0.Cookie;
            // The cookies are joined with ";" into one header value for the second request.
            cookie = cookie + ";" + cookie1;
            item0 = new HttpItem()
            {
                Encoding = Encoding.GetEncoding("gbk"),
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = cookie,
                Referer = "",
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result1 = http0.GetHtml(item0);
            string resultStr = result1.Html;
            return resultStr;
        }




    }
}
