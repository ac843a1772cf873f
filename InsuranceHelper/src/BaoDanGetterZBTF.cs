/*
 * Fetches the pages that make up one motor insurance proposal or policy from a prpall web host and
 * returns them to the caller as one JSON string; it also searches proposals and renewal records.
 * Every request goes through get or post, which attach the cookie HttpUtil holds for the URL and
 * the proxy from MyApplication.CurInsCompInfo, and return the response body as text.
 * getBaoDanDetail4ZBTF calls the private page fetchers in a fixed order, because later steps parse
 * pages fetched earlier. GetPolicyNo posts a search form, follows its paging and turns the JSON
 * rows into SelectData items.
 */
using HtmlAgilityPack;
using InsuranceHelper;
using InsuranceHelper.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace InsuranceHelper
{
    /// <summary>
    /// Stateless static helper: the methods read no fields and depend only on their arguments, the
    /// MyApplication settings and the cookies HttpUtil returns.
    /// </summary>
    public class BaoDanGetterZBTF
    {
        #region 获取部分投保单信息
        /// <summary>
        /// 读取car中信息
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getCarInfo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Builds the showCitemCar.do (vehicle page) URL in SHOW_POLICY mode; the result is the
            // raw response body from get, with no parsing.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCitemCar.do");
            sb.Append("?minusFlag=&contractNo=                      &originQuery=");
            sb.Append("&comCode=51010306");
            // DateTime.Now.ToString() goes in unencoded, so the rnd519 value and the request URL
            // change with each call.
            sb.Append("&rnd519=").Append(DateTime.Now.ToString());
            if (type == 1)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else if (type == 2)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            // bizNo takes the first non-empty number in priority order: with syxbaodanNo "S1" and
            // jqxbaodanNo "J1" it is S1; with syxbaodanNo empty it is J1; with both empty or null
            // it falls back to toubaodanNo.
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(jqxbaodanNo);
            }
            else
            {
                sb.Append("&bizNo=").Append(toubaodanNo);
            }
            // proposalNo is added only for a non-empty toubaodanNo, so the URL can carry bizNo
            // with no proposalNo.
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&proposalNo=").Append(toubaodanNo);
            }

            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Any failure inside get propagates to the caller, which wraps this call in a try.
            return get(sb.ToString());
        }
        private static string getPolicyNo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Opens browseProposal.do for the proposal number; syxbaodanNo, jqxbaodanNo and type
            // do not enter the URL.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/browseProposal.do?");
            sb.Append("bizNo=").Append(toubaodanNo);
            Encoding encoding = Encoding.GetEncoding("GB2312");
            string result = get(sb.ToString());
            // When the page carries the no-permission text, the same bizNo is requested again from
            // browsePolicyNo.do, and that second body is returned instead.
            if (result.Contains("无此操作权限"))
            {
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("http://" + hostaddr + "/prpall/business/browsePolicyNo.do?");
                sb2.Append("bizNo=").Append(toubaodanNo);
                result = get(sb2.ToString());
            }

            return result;
        }
        /// <summary>
        /// 客户信息
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getCustInfo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Same URL pattern as getCarInfo but for the showCinsured.do (insured customer) page,
            // with its own rnd58. parameter name; bizNo and proposalNo follow the same priority
            // rule.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCinsured.do");
            sb.Append("?minusFlag=&contractNo=                      &originQuery=");
            sb.Append("&comCode=51010306");
            sb.Append("&rnd58.=").Append(DateTime.Now.ToString());
            if (type == 1)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else if (type == 2)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(jqxbaodanNo);
            }
            else
            {
                sb.Append("&bizNo=").Append(toubaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&proposalNo=").Append(toubaodanNo);
            }

            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(sb.ToString());
        }
        /// <summary>
        /// 特别约定
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getSpecialMemo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Same URL pattern as getCarInfo for the showCengage.do (special agreement) page;
            // bizNo is picked by the same syx, then jqx, then proposal order.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCengage.do");
            sb.Append("?minusFlag=&contractNo=                      &originQuery=");
            sb.Append("&comCode=51010306");
            sb.Append("&rnd603=").Append(DateTime.Now.ToString());
            if (type == 1)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else if (type == 2)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(jqxbaodanNo);
            }
            else
            {
                sb.Append("&bizNo=").Append(toubaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&proposalNo=").Append(toubaodanNo);
            }

            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(sb.ToString());
        }
        /// <summary>
        /// 经营情况告知
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getMoneyData(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Same URL pattern as getCarInfo for the showCplan.do page; the query string here
            // starts with "?&", which adds an empty parameter before minusFlag.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCplan.do");
            sb.Append("?&minusFlag=&contractNo=                      &originQuery=");
            sb.Append("&comCode=51010306");
            sb.Append("&rnd498=").Append(DateTime.Now.ToString());
            if (type == 1)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else if (type == 2)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(jqxbaodanNo);
            }
            else
            {
                sb.Append("&bizNo=").Append(toubaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&proposalNo=").Append(toubaodanNo);
            }

            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(sb.ToString());
        }
        /// <summary>
        /// 获取项目代码
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="code"></param>
        /// <param name="comcode"></param>
        /// <returns></returns>
        private static string getProjectCode1(string hostaddr, string code, string comcode)
        {
            // Asks changeCodeInput.do to resolve a project code for a given company code; code and
            // comcode are inserted without URL encoding, and the trailing "_=" is sent empty.
            string url = "http://" + hostaddr + "/prpall/common/changeCodeInput.do?actionType=query&fieldValue=" + code
                + "&codeMethod=change&codeType=&codeRelation=-1,0&isClear=Y&otherCondition=comCode=" + comcode
                + "&typeParam=&callBackMethod=&getDataMethod=getProject&_=";
            string str = get(url);
            return str;
        }


        /// <summary>
        /// 获取保单总信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <param name="type">1,2</param>
        /// <returns></returns>
        private static string getTotalInfo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Fetches the showCmainTotal.do summary page in SHOW_POLICY mode; getBaoDanDetail4ZBTF
            // later looks up the element with id projectCode in this HTML.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCmainTotal.do");
            sb.Append("?minusFlag=&contractNo=                      &originQuery=");
            sb.Append("&comCode=51010306");
            sb.Append("&rnd621=").Append(DateTime.Now.ToString());
            if (type == 1)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else if (type == 2)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(jqxbaodanNo);
            }
            else
            {
                sb.Append("&bizNo=").Append(toubaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&proposalNo=").Append(toubaodanNo);
            }
            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(sb.ToString());
        }
        /// <summary>
        /// 详细险别
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getDetailInsurance(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Fetches the showCitemKind.do coverage page in SHOW_POLICY mode, using the same bizNo
            // priority as the other SHOW_POLICY builders.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCitemKind.do");
            sb.Append("?minusFlag=&contractNo=                      &originQuery=");
            sb.Append("&comCode=51010306");
            sb.Append("&rnd787=").Append(DateTime.Now.ToString());
            if (type == 1)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else if (type == 2)
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            else
            {
                sb.Append("&riskCode=DAA");
                sb.Append("&editType=SHOW_POLICY&bizType=POLICY");
            }
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&bizNo=").Append(jqxbaodanNo);
            }
            else
            {
                sb.Append("&bizNo=").Append(toubaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&proposalNo=").Append(toubaodanNo);
            }
            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(sb.ToString());
        }
        /// <summary>
        /// 详细险别
        /// </summary>
        private static string getDetailInsurance_New(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Proposal-mode coverage page: bizType PROPOSAL and editType SHOW_PROPOSAL, with
            // toubaodanNo used as both bizNo and proposalNo and an empty comCode; the syx, jqx and
            // type arguments are ignored.
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/business/showCitemKind.do?");
            Encoding encoding = Encoding.GetEncoding("GB2312");
            string str = "bizNo=" + toubaodanNo + "&bizType=PROPOSAL&comCode=&contractNo="
                        + "                      &editType=SHOW_PROPOSAL&minusFlag=&originQuery=&proposalNo=" + toubaodanNo + "&riskCode=DAA";
            sb.Append(str);
            return get(sb.ToString());
        }

        private static string getJqxInfo(string hostaddr, string toubaodanNo, string jqxbaodanNo)
        {
            // Returns null when jqxbaodanNo is blank after trimming, so the caller's jqxDetail
            // stays null; a null jqxbaodanNo throws here, and the caller's try catches it.
            if (jqxbaodanNo.Trim().Length <= 0)
            {
                return null;
            }
            // The jqx number only gates the call; the request's bizNo is toubaodanNo ({1}), and
            // the rnd449 value is a fixed literal rather than the current time.
            var url = @"http://{0}/prpall/business/showCitemKindCI.do?systemCode=&editType=SHOW_PROPOSAL&bizType=PROPOSAL&bizNo={1}&riskCode=DAA&minusFlag=&contractNo=                      &comCode=&originQuery=&beiRenewalFlag=&proposalNo=&rnd449=Tue Jul 10 17:09:58 UTC+0800 2018";
            url = string.Format(url, hostaddr, toubaodanNo);
            return get(url);
        }
        /// <summary>
        /// 车辆信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getCarInfo_New(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Proposal-mode vehicle page; {0} is filled twice with toubaodanNo (bizNo and
            // proposalNo) and {1} with the current time for rnd618.
            var url = @"http://" + hostaddr + "/prpall/business/showCitemCar.do?systemCode=&editType=SHOW_PROPOSAL&bizType=PROPOSAL&bizNo={0}&riskCode=DAA&minusFlag=&contractNo=                      &comCode=51010306&originQuery=&proposalNo={0}&rnd618={1}";
            url = string.Format(url, toubaodanNo, DateTime.Now.ToString());
            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(url);
        }
        /// <summary>
        /// 客户信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getCustInfo_New(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo, int type)
        {
            // Proposal-mode insured customer page, built like getCarInfo_New with toubaodanNo for
            // both {0} slots and the current time in rnd332.
            var url = @"http://" + hostaddr + "/prpall/business/showCinsured.do?systemCode=&editType=SHOW_PROPOSAL&bizType=PROPOSAL&bizNo={0}&riskCode=DAA&minusFlag=&contractNo=                      &comCode=51010306&originQuery=&proposalNo={0}&rnd332={1}";
            url = string.Format(url, toubaodanNo, DateTime.Now.ToString());
            
            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(url);
        }
        /// <summary>
        /// 附加信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getAssistInfo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // Proposal-mode showAnciInfo.do page; only toubaodanNo enters the URL, once per {0}
            // slot.
            var url = @"http://" + hostaddr + "/prpall/business/showAnciInfo.do?systemCode=&editType=SHOW_PROPOSAL&bizType=PROPOSAL&bizNo={0}&riskCode=DAA&minusFlag=&contractNo=&comCode=&originQuery=&proposalNo={0}";
            url = string.Format(url, toubaodanNo);
            
            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(url);
        }
        /// <summary>
        /// 获取核保信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        private static string getHeBaoInfo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // Fetches the showUndwrtMsg.do messages for the proposal number, with bizType
            // PROPOSAL.
            var url = @"http://" + hostaddr + "/prpall/business/showUndwrtMsg.do?bizNo={0}&bizType=PROPOSAL";
            url = string.Format(url, toubaodanNo);
            Encoding encoding = Encoding.GetEncoding("GB2312");
            return get(url);
        }
        /// <summary>
        /// 获取续保信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="carInfo"></param>
        /// <param name="jugType"></param>
        /// <returns></returns>
        private static string getXubaoInfo(string hostaddr, string carInfo, string jugType)
        {
            // Reads the engine number, frame number and VIN from an already fetched vehicle page
            // and searches selectRenewal.do with them, so carInfo must be the HTML from
            // getCarInfo_New or getCarInfo.
            HtmlDocument carDoc = new HtmlDocument();//主块document对象
            carDoc.LoadHtml(carInfo);
            HtmlNode carNode1 = carDoc.GetElementbyId("prpCitemCar.engineNo");//车辆信息中发动机号码的HtmlNode结点
            HtmlNode carNode2 = carDoc.GetElementbyId("prpCitemCar.frameNo");//车辆信息中的车架号
            HtmlNode carNode3 = carDoc.GetElementbyId("prpCitemCar.vinNo");//车辆信息中的车辆识别代码
            // If any of the three inputs is missing from carInfo, or has no value attribute,
            // GetElementbyId or the indexer yields null and this line throws before any request is
            // sent.
            var engineNo = carNode1.Attributes["value"].Value;//发动机号
            var frameNo = carNode2.Attributes["value"].Value;
            var vinNO = carNode3.Attributes["value"].Value;

            var url = @"http://" + hostaddr + "/prpall/business/selectRenewal.do?pageSize=20&pageNo=1";
            var parms = "prpCrenewalVo.policyNo=&prpCrenewalVo.othFlag=&prpCrenewalVo.engineNo={2}&prpCrenewalVo.frameNo={3}&prpCrenewalVo.vinNo={0}&prpCrenewalVo.licenseNo=&prpCrenewalVo.licenseColorCode=&riskCode={1}&prpCrenewalVo.licenseType=&validateCodeInput=";
            // Placeholder order does not follow the argument order: {0} is the VIN, {1} is jugType
            // sent as riskCode, {2} the engine number and {3} the frame number; none of them is
            // URL-encoded.
            parms = string.Format(parms, vinNO, jugType, engineNo, frameNo);
            return post(url, parms);
        }


        /// <summary>
        /// 检查数据能否进入核保审核
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <returns></returns>
        private static string getJSGB(string hostaddr)
        {
            // Posts a proposal search for the first page of 10 rows, filtered by licence plate and
            // insured name, with a fixed comCode and riskCode list.
            string url2 = @"http://" + hostaddr + "/prpall/business/selectProposal.do?pageSize=10&pageNo=1";
            string parms2 = @"comCode=51010976&riskCode=DAA&prpCproposalVo.checkFlag=&prpCproposalVo.underWriteFlag=&prpCproposalVo.strStartDate=&prpCproposalVo.othFlag=&prpCproposalVo.checkUpCode=&prpCproposalVo.operatorCode1=&prpCproposalVo.businessNature=&noNcheckFlag=0&jfcdURL=&prpallURL=&bizNoZ=&pageNo_=1&pageSize_=10&scmIsOpen=1111100000&searchConditionSwitch=0&queryinterval=01&electronicPolicyFlag=1&queryMenuFlag=1&prpCproposalVo.proposalNo=&prpCproposalVo.policyNo=&prpCproposalVo.licenseNo={0}&prpCproposalVo.vinNo=&prpCproposalVo.insuredCode=&prpCproposalVo.insuredName={1}&prpCproposalVo.contractNo=&prpCproposalVo.operateDate=&prpCproposalVo.operateDate2=&prpCproposalVo.startDate=&prpCproposalVo.startDate2=&prpCproposalVo.dmFlag=all&prpCproposalVo.underWriteFlag2=1&prpCproposalVo.underWriteFlag6=3&prpCproposalVo.underWriteFlagC=&prpCproposalVo.brandName=&prpCproposalVo.engineNo=&prpCproposalVo.frameNo=&prpCproposalVo.riskCode=DAA,DZA&prpCproposalVo.appliCode=&prpCproposalVo.apliName=&prpCproposalVo.makeCom=&makeComDes=&prpCproposalVo.operatorCode=&operatorCodeDes=&prpCproposalVo.comCode=&comCodeDes=&prpCproposalVo.handlerCode=&handlerCodeDes=&prpCproposalVo.handler1Code=&handler1CodeDes=&prpCproposalVo.endDate=&prpCproposalVo.endDate2=&prpCproposalVo.underWriteEndDate=&prpCproposalVo.underWriteEndDate2=";
            // {0} becomes MyApplication.CurCarNo (licenseNo) and {1} becomes
            // MyApplication.CurApplyMan (insuredName), both inserted without URL encoding.
            parms2 = string.Format(parms2, MyApplication.CurCarNo, MyApplication.CurApplyMan);

            return post(url2, parms2);
        }
        /// <summary>
        /// 获取保单项目代码
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <returns></returns>
        private static string getProjectCode(string hostaddr, string toubaodanNo)
        {
            // Fetches showCmainTotal.do in proposal mode, with its own fixed comCode;
            // getBaoDanDetail4ZBTF returns this body as projectCode.
            var url = @"http://" + hostaddr + "/prpall/business/showCmainTotal.do?systemCode=&editType=SHOW_PROPOSAL&bizType=PROPOSAL&bizNo={0}&riskCode=DAA&minusFlag=&contractNo=                      &comCode=51010907&originQuery=&proposalNo={0}";
            url = string.Format(url, toubaodanNo);
            return get(url);
        }
        /// <summary>
        /// 获取保单进度
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="toubaodanNo"></param>
        /// <returns></returns>
        private static string getProcess(string hostaddr, string toubaodanNo)
        {
            // Fetches the showViewFlow.do page for the proposal number.
            var url = "http://" + hostaddr + "/prpall/business/showViewFlow.do?bizNo=" + toubaodanNo;
            return get(url);
        }
        #endregion

        /// <summary>
        /// 根据保单号获取保单信息
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        public static string getBaoDanDetail4ZBTF(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // Every *_json variable starts as an empty string, so a fetch that throws inside its
            // own try leaves that key as "" in the output rather than stopping the method.
            string heBao_json = "";
            string policyNo_json = "";
            string carInfo_json = "";
            string custInfo_json = "";
            string specialMemo_json = "";
            string money_json = "";
            string totalInfo_json = "";
            string insuranceDetail_json = "";
            string jqxDetail_json = "";
            string assistInfo_json = "";
            string XuBaoInfo_json = "";
            string projectCode_json = "";
            string process_json = "";

            int type = 1;
            string jugType = "";
            // The prefix picks type and jugType, case-insensitively: "tdza0001" upper-cases to
            // TDZA and gives type 2 with "DZA"; TDAA, and any other prefix, give type 1 with
            // "DAA". A null toubaodanNo throws here, before any request.
            if (toubaodanNo.ToUpper().StartsWith("TDAA"))
            {
                type = 1;
                jugType = "DAA";
            }
            else if (toubaodanNo.ToUpper().StartsWith("TDZA"))
            {
                type = 2;
                jugType = "DZA";
            }
            else
            {
                type = 1;
                jugType = "DAA";
            }

            #region try
            // The policy page is fetched first because step 623 reads prpCmain.comCode from it.
            try
            {
                policyNo_json = getPolicyNo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
            }
            catch (Exception ex)
            {
                try
                {
                    // After a failure the type is flipped (1 to 2, anything else to 1) and the
                    // request repeated; the flipped type is then used by every later fetch that
                    // takes a type.
                    if (type == 1)
                        type = 2;
                    else
                        type = 1;
                    policyNo_json = getPolicyNo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
                }
                catch (Exception ex1)
                {

                }
            }
            try
            {
                // The proposal-mode vehicle page is tried first; if the response contains the HTTP
                // request error marker, the SHOW_POLICY builder is used instead. This body is
                // needed later by getXubaoInfo.
                carInfo_json = getCarInfo_New(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
                if (carInfo_json.Contains("HTTP请求异常"))
                {
                    carInfo_json = getCarInfo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
                }
            }
            catch (Exception ex)
            {

            }
            try
            {
                // Both fetches share one try, so if getJqxInfo throws, the coverage page already
                // fetched is kept and jqxDetail stays "".
                insuranceDetail_json = getDetailInsurance_New(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
                jqxDetail_json = getJqxInfo(hostaddr, toubaodanNo, jqxbaodanNo);
            }
            catch (Exception ex)
            {

            }
            try
            {
                // Same fallback as the vehicle page: the proposal-mode customer page first, then
                // the SHOW_POLICY version if the error marker appears.
                custInfo_json = getCustInfo_New(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
                if (custInfo_json.Contains("HTTP请求异常"))
                {
                    custInfo_json = getCustInfo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
                }
            }
            catch (Exception ex)
            {
            }
            try
            {
                money_json = getMoneyData(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
            }
            catch (Exception ex)
            { }
            try
            {
                specialMemo_json = getSpecialMemo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
            }
            catch (Exception ex)
            {

            }

            try
            {
                totalInfo_json = getTotalInfo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo, type);
            }
            catch (Exception ex)
            {
            }

            //处理项目代码
            HtmlDocument doc11 = new HtmlDocument();//主块document对象
            // From here to the end of the region nothing sits in a try: an empty or unexpected
            // totalInfo page gives a null node at 617, and the exception leaves this method with
            // no JSON returned.
            doc11.LoadHtml(totalInfo_json);
            HtmlNode node11 = doc11.GetElementbyId("projectCode");
            // The project code is read by position as the fifth attribute of the projectCode
            // element, not by attribute name, so a change in attribute order on the page changes
            // what is read.
            string projectCodeOld = node11.Attributes[4].Value;
            string projectCode = "";
            // The code lookup runs only when that attribute is non-empty; otherwise projectCode1
            // in the output stays "".
            if (!string.IsNullOrEmpty(projectCodeOld))
            {
                HtmlDocument doc22 = new HtmlDocument();
                // The company code for the lookup comes, again by the fifth attribute, from the
                // prpCmain.comCode element of the policy page fetched at 542.
                doc22.LoadHtml(policyNo_json);
                HtmlNode node22 = doc22.GetElementbyId("prpCmain.comCode");
                var comCode = node22.Attributes[4].Value;
                projectCode = getProjectCode1(hostaddr, projectCodeOld, comCode);
            }

            // These five fetches are not wrapped, so any exception from them, including a parse
            // failure in getXubaoInfo, propagates to the caller.
            assistInfo_json = getAssistInfo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo);
            // Uses the vehicle HTML from 561 and the jugType chosen from the proposal prefix.
            XuBaoInfo_json = getXubaoInfo(hostaddr, carInfo_json, jugType);
            heBao_json = getHeBaoInfo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo);
            projectCode_json = getProjectCode(hostaddr, toubaodanNo);
            process_json = getProcess(hostaddr, toubaodanNo);

            #endregion
            // Each property holds a raw response body (mostly HTML), not parsed JSON; projectCode1
            // holds the changeCodeInput.do answer, while projectCode holds the getProjectCode
            // page.
            var obj = new
            {
                policyNo = policyNo_json
                ,
                carInfo = carInfo_json
                ,
                custInfo = custInfo_json
                ,
                specialMemo = specialMemo_json
                ,
                money = money_json
                ,
                totalInfo = totalInfo_json
                ,
                insuranceDetail = insuranceDetail_json
                ,
                jqxDetail = jqxDetail_json
                ,
                assistInfo = assistInfo_json
                ,
                XuBaoInfo = XuBaoInfo_json
                ,
                projectCode = projectCode_json
                ,
                process = process_json
                ,
                heBao = heBao_json
                ,
                projectCode1 = projectCode
            };
            // Newtonsoft writes the property names as declared, and a null jqxDetail comes out as
            // a JSON null instead of being dropped.
            string json = JsonConvert.SerializeObject(obj);
            return json;
        }
        #region 获取续保信息
        /// <summary>
        /// 获取续保信息
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="vin"></param>
        /// <returns></returns>
        public static string getXuBaoInfoNew(string hostaddr, string vin)
        {
            // The body carries paging and the vin, so this lists the first 20 renewal records for
            // that vehicle.
            string url = @"http://" + hostaddr + "//prpall/business/selectRenewal.do?pageSize=20&pageNo=1";
            // HttpUtility.UrlEncode with no encoding argument encodes the VIN as UTF-8, whereas
            // GetPolicyNo encodes its text fields as GBK.
            string parms = "pageSize=20&pageNo=1&prpCrenewalVo.vinNo=" + HttpUtility.UrlEncode(vin);
            var result = post(url, parms);
            return result;
        }

        #endregion

        #region 根据条件在昆明平台获取保单号
        /// <summary>
        /// 获取保单号
        /// </summary>
        /// <param name="man"></param>
        /// <param name="car"></param>
        /// <returns></returns>
        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string car, string PolicyNo, DateTime? datetime)
        {
            // Searches proposals through selectProposal.do, collects every result page and returns
            // only rows that already have a policy number; an empty list comes back when the first
            // response does not parse to a JSON object.
            List<SelectData> list = new List<SelectData>();
            // Name and plate are GBK URL-encoded before being spliced into the form body; PolicyNo
            // is inserted as given.
            man = HttpUtility.UrlEncode(man, Encoding.GetEncoding("GBK"));
            car = HttpUtility.UrlEncode(car, Encoding.GetEncoding("GBK"));
            string end_date = "";
            string start_date = "";
            // With a date, both ends are that single day; without one the range runs from six days
            // back to today, for example from day 4 to day 10 when today is day 10, seven days
            // inclusive.
            if (datetime != null)
            {
                end_date = datetime.Value.ToString("yyyy-MM-dd");
                start_date = datetime.Value.ToString("yyyy-MM-dd");
            }
            else
            {
                end_date = DateTime.Now.ToString("yyyy-MM-dd");
                start_date = DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd");
            }
            //昆明
            string parms = "";
            // A non-empty PolicyNo switches to a body that filters on policyNo alone, leaving
            // plate, insured name and both operateDate bounds empty.
            if (!string.IsNullOrEmpty(PolicyNo))
            {
                //控制按照保单号搜索
                parms = @"comCode=&riskCode=DAA&prpCproposalVo.checkFlag=&prpCproposalVo.underWriteFlag=&prpCproposalVo.strStartDate=&prpCproposalVo.othFlag=&prpCproposalVo.checkUpCode=&prpCproposalVo.operatorCode1=&prpCproposalVo.businessNature=&noNcheckFlag=0&jfcdURL=&prpallURL=&sffUrl=&bizNoZ=&pageNo_=1&pageSize_=10&scmIsOpen=&searchConditionSwitch=0&queryinterval=01&electronicPolicyFlag=2&isupdate_pro=&queryMenuFlag=1&isClickPrint=1&isClickBrowse=1&prpCproposalVo.proposalNo=&prpCproposalVo.policyNo="
+ PolicyNo + "&prpCproposalVo.licenseNo=&prpCproposalVo.vinNo=" +
                    "&prpCproposalVo.insuredCode=&prpCproposalVo.insuredName=&prpCproposalVo.insuredName_u8CodeStr=&prpCproposalVo.contractNo=&prpCproposalVo.operateDate=&prpCproposalVo.operateDate2=&prpCproposalVo.startDate=&prpCproposalVo.startDate2=&prpCproposalVo.dmFlag=&dmFlagDetails=%C8%AB%B2%BF&prpCproposalVo.underWriteFlag2=1&prpCproposalVo.underWriteFlag6=3&prpCproposalVo.underWriteFlagC=&prpCproposalVo.brandName=&prpCproposalVo.engineNo=&prpCproposalVo.frameNo=&prpCproposalVo.riskCode=DAA,DZA&prpCproposalVo.appliCode=&prpCproposalVo.apliName=&prpCproposalVo.apliName_u8CodeStr=&prpCproposalVo.makeCom=&makeComDes=&prpCproposalVo.operatorCode=&operatorCodeDes=&prpCproposalVo.comCode=&comCodeDes=&prpCproposalVo.handlerCode=&handlerCodeDes=&prpCproposalVo.handler1Code=&handler1CodeDes=&prpCproposalVo.endDate=&prpCproposalVo.endDate2=&prpCproposalVo.underWriteEndDate=&prpCproposalVo.underWriteEndDate2=";
            }
            else
            {
                // Otherwise the body filters on licenseNo (plate), the insured name, which is sent
                // in two fields, and the operateDate range worked out above.
                parms = @"comCode=&riskCode=DAA&prpCproposalVo.checkFlag=&prpCproposalVo.underWriteFlag=&prpCproposalVo.strStartDate=&prpCproposalVo.othFlag=&prpCproposalVo.checkUpCode=&prpCproposalVo.operatorCode1=&prpCproposalVo.businessNature=&noNcheckFlag=0&jfcdURL=&prpallURL=&sffUrl=&bizNoZ=&pageNo_=1&pageSize_=10&scmIsOpen=&searchConditionSwitch=0&queryinterval=01&electronicPolicyFlag=2&isupdate_pro=&queryMenuFlag=1&isClickPrint=1&isClickBrowse=1&prpCproposalVo.proposalNo=&prpCproposalVo.policyNo=&prpCproposalVo.licenseNo="
+ car + "&prpCproposalVo.vinNo=" +//车牌号
                    "&prpCproposalVo.insuredCode=&prpCproposalVo.insuredName=" + man + "&prpCproposalVo.insuredName_u8CodeStr=" + man + "&prpCproposalVo.contractNo=&prpCproposalVo.operateDate=" + start_date + "&prpCproposalVo.operateDate2=" + end_date + "&prpCproposalVo.startDate=&prpCproposalVo.startDate2=&prpCproposalVo.dmFlag=&dmFlagDetails=%C8%AB%B2%BF&prpCproposalVo.underWriteFlag2=1&prpCproposalVo.underWriteFlag6=3&prpCproposalVo.underWriteFlagC=&prpCproposalVo.brandName=&prpCproposalVo.engineNo=&prpCproposalVo.frameNo=&prpCproposalVo.riskCode=DAA,DZA&prpCproposalVo.appliCode=&prpCproposalVo.apliName=&prpCproposalVo.apliName_u8CodeStr=&prpCproposalVo.makeCom=&makeComDes=&prpCproposalVo.operatorCode=&operatorCodeDes=&prpCproposalVo.comCode=&comCodeDes=&prpCproposalVo.handlerCode=&handlerCodeDes=&prpCproposalVo.handler1Code=&handler1CodeDes=&prpCproposalVo.endDate=&prpCproposalVo.endDate2=&prpCproposalVo.underWriteEndDate=&prpCproposalVo.underWriteEndDate2=";
            }
            // The same body is reused unchanged for every page request; only the pageNo in the URL
            // changes.
            parms = parms.Trim();
            var url = @"http://" + hostaddr + "/prpall/business/selectProposal.do?pageSize=50&pageNo=1";
            var resutl = post(url, parms);
            // The cast throws if the body is JSON but not an object, and DeserializeObject throws
            // on text that is not JSON; only a null result reaches the empty-list return.
            JObject jobjectData = (JObject)JsonConvert.DeserializeObject(resutl);
            if (jobjectData == null)
            {
                return list;
            }
            // data is turned into text and parsed again as a JArray, so the later pages can be
            // appended to this one collection.
            string totalRecords = jobjectData["totalRecords"].ToString();
            JArray jarrayData = (JArray)JsonConvert.DeserializeObject(jobjectData["data"].ToString());
            if (!string.IsNullOrEmpty(totalRecords))
            {
                // Pages are worked out at 50 rows each, to match pageSize=50 in the URL: 120
                // records give ceil(2.4) = 3 pages, so pages 2 and 3 are fetched next; 50 or fewer
                // records fetch nothing more.
                int record = int.Parse(totalRecords.Trim());
                int pages = (int)Math.Ceiling((double)record / 50);
                if (pages > 1)
                {
                    // Pages are requested one after another, and a page whose response
                    // deserializes to null is skipped without stopping the loop.
                    for (int i = 2; i < pages + 1; i++)
                    {
                        url = @"http://" + hostaddr + "/prpall/business/selectProposal.do?pageSize=50&pageNo=" + i.ToString();
                        var results = post(url, parms);
                        JObject jobjectData1 = (JObject)JsonConvert.DeserializeObject(results);
                        if (jobjectData1 != null)
                        {
                            JArray jarray = (JArray)JsonConvert.DeserializeObject(jobjectData1["data"].ToString());
                            for (int j = 0; j < jarray.Count; j++)
                            {
                                // Rows are appended in page order, so the final list keeps the
                                // server's ordering across pages.
                                jarrayData.Add(jarray[j]);
                            }
                        }
                    }
                }
            }

            if (jarrayData != null)
            {
                var count = jarrayData.Count;
                foreach (var jObject in jarrayData)
                {
                    SelectData data = new SelectData();
                    data.AppPolicyNo = jObject["proposalNo"].ToString();
                    data.PolicyNo = jObject["policyNo"].ToString();
                    // Rows whose policyNo is blank (proposals with no policy issued yet) are
                    // dropped, so AppPolicyNo is read for them but never returned.
                    if (!string.IsNullOrEmpty(data.PolicyNo.Trim()))
                    {
                        data.CarNo = jObject["licenseNo"].ToString();
                        data.OperationTime = ConvertStringToDateTime(jObject["operateDate"]["time"].ToString());
                        // The policy prefix sets InsuranceType: PDAA gives "0", PDZA gives "1",
                        // and any other four-character prefix gives "".
                        if (data.PolicyNo.Substring(0, 4) == "PDAA")
                        {
                            data.InsuranceType = "0";
                        }
                        else if (data.PolicyNo.Substring(0, 4) == "PDZA")
                        {
                            data.InsuranceType = "1";
                        }
                        else
                        {
                            data.InsuranceType = "";
                        }
                        list.Add(data);
                    }
                }
            }
            return list;
        }
        #region 时间戳转换为时间
        /// <summary>
        /// Turns a millisecond Unix timestamp into a local date-time string in the current
        /// culture's default format.
        /// </summary>
        public static string ConvertStringToDateTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Adding four zeros multiplies the milliseconds by 10,000, which gives 100-nanosecond
            // ticks: "1500" becomes 15,000,000 ticks, or 1.5 seconds after the epoch. Text that is
            // not an integer throws here.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow).ToString();
        }
        #endregion
        #endregion
        /// <summary>
        /// http的get请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string @get(string url)
        {
            // Each call builds a new HttpHelper and HttpItem, so the only shared state is the
            // cookie that HttpUtil supplies for the URL.
            HttpHelper http = new HttpHelper();
            // The request sends the cookie HttpUtil holds for this URL, an empty Referer, a fixed
            // MSIE user agent and the proxy currently set on MyApplication.CurInsCompInfo, with
            // redirects followed.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "get",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = "",
                Postdata = "",
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = @"Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            // Only the body text is returned; the cookie the response brings back is read into a
            // local and not passed on to HttpUtil.
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }

        /// <summary>
        /// http的post请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string post(string url, string param)
        {
            // Identical to get except that the method is post and param is sent as the
            // form-urlencoded body; callers must have already encoded any field values that need
            // it.
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = "",
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = @"Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            // As in get, the caller receives only result.Html, so a failed request shows up as
            // whatever text HttpHelper places there, for example the error marker that
            // getBaoDanDetail4ZBTF tests for.
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }
    }
}
