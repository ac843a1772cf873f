/*
 * Fetches a motor policy's copy pages from the insurer web system at the given host and returns
 * them as one JSON string. getNo posts a policy-copy query keyed by the commercial policy number,
 * or failing that the compulsory one, and reads the system's own policy number from the reply.
 * getBaoDanDetail4ZM then uses that number to GET four product blocks (base info, vehicle item,
 * risk and fee) and serializes the four raw HTML texts together.
 */
using Newtonsoft.Json;
using System;

namespace InsuranceHelper
{
    class BaoDanGetterZM
    {
        /// <summary>
        /// Returns the value of the reportPolicyNo input on the query result page; toubaodanNo is
        /// accepted but not read here.
        /// </summary>
        private static string getNo(string hostaddr,string toubaodanNo,string syxbaodanNo,string jqxbaodanNo)
        {
            string url = "http://" + hostaddr + "/prpall/processPolicyCopy.do?actionType=query";
            // The only placeholder is {0} at GuRiskSubPolicyNo; every other search field,
            // including the input-date window, is fixed in the template.
            string postdata = "path=%2Fprpall%2FprocessPolicyCopy.do&actionTypeNew=query&continueInd=null&MoreOverviewFlag=0&AlertRiskCodeOrPlanOnly=%E9%99%A9%E7%A7%8D%E5%92%8C%E4%BA%A7%E5%93%81%E7%BB%84%E5%90%88%E5%8F%AA%E8%83%BD%E9%80%89%E6%8B%A9%E5%85%B6%E4%B8%80%EF%BC%81&GuRiskRiskCode=&GuRiskRiskName=&GuRiskPlanCode=&GuRiskPlanName=&GuMainProposalNo=&GuProposalRiskSubProposalNo=&GuRiskSubPolicyNo={0}&GuMainInputDate_ForQueryStart=2016-06-20&GuMainInputDate_ForQueryEnd=2016-07-20&GuMainUnderwriteEndDate_ForQueryStart=&GuMainUnderwriteEndDate_ForQueryEnd=&GuRiskStartDate_ForQueryStart=&GuRiskStartDate_ForQueryEnd=&GuRiskEndDate_ForQueryStart=&GuRiskEndDate_ForQueryEnd=&GuMainAppliCode=&GuMainAppliName=&GuRiskRelatedPartyInsuredCode=&GuRiskRelatedPartyInsuredName=&GuItemMotorEngineNo=&GuItemMotorFrameNo=&GuItemMotorLicenseNo=&GuMainValidInd=1&GuMainCarParkName=&GuMainCarParkNameCName=&GuMainQuotationNo=&GuRiskUwYear=&GuRelatedPartyIdentifyNumber=&GuRiskRelatedPartyIdentifyNumber=&MainSubGuRelationNo=&GuMainAgreementNo=&GuMainIntermediaryCode=&GuMainIntermediaryName=&GuMainIssueCompany=&GuMainIssueCompanyName=&GuMainOperatorCode=&GuMainOperatorName=&GuMainCompanyCode=&GuMainCompanyName=&GuMainSalesmanCode=&GuMainSalesmanName=&GuItemMotorApplyNo=";
            // The commercial number wins when both are given, and getBaoDanDetail4ZM uses the same
            // order for its risk code. If both are empty, string.Format is skipped and the
            // template is posted unchanged.
            if(!string.IsNullOrEmpty(syxbaodanNo))
            {
                postdata = string.Format(postdata, syxbaodanNo);
            }
            else if(!string.IsNullOrEmpty(jqxbaodanNo))
            {
                postdata = string.Format(postdata, jqxbaodanNo);
            }
            string resultHtml = HttpUtil.httpPostData(url,postdata,null);
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(resultHtml);
            // SelectSingleNode returns the first matching input or null; if the page has no such
            // input, the next line throws NullReferenceException.
            var no = doc.DocumentNode.SelectSingleNode("//input[@name='reportPolicyNo']");
            return no.Attributes["value"].Value;
        }

        /// <summary>
        /// Calls getNo first, because every later URL needs the number it returns, then makes four
        /// GETs in turn and wraps their bodies in one JSON result.
        /// </summary>
        public static string getBaoDanDetail4ZM(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string no = getNo(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo);
            // Only productBlockId and productModuleId differ between the base, item and fee URLs;
            // planCode and productRiskCode stay 1369 and endorSeqNo stays 000.
            string show_baseInfodetailUrl = "http://" + hostaddr + "/prpall/processProduct.do?actionType=prepareUpdateProduct&businessType=PolicyCopy&policyNo=" + no + "&planCode=1369&endorSeqNo=000&baseActionType=view&productRiskCode=1369&isMaterial=false&acceptInsurance=null&isImage=false&productBlockId=baseInfo&productModuleId=baseInfo&firstInsertProduct=false";
            string base_in4text = HttpUtil.httpGetData(show_baseInfodetailUrl);
            string show_itemmotor_detailUrl = "http://" + hostaddr + "/prpall/processProduct.do?actionType=prepareUpdateProduct&businessType=PolicyCopy&policyNo=" + no + "&planCode=1369&endorSeqNo=000&baseActionType=view&productRiskCode=1369&isMaterial=false&acceptInsurance=null&isImage=false&productBlockId=itemmotor&productModuleId=itemmotor&firstInsertProduct=false";
            String itemmotor_in4text = HttpUtil.httpGetData(show_itemmotor_detailUrl);
            string riskcode = "";
            // The risk code is the four characters at index 7 to 10 of the chosen number; for
            // "ABCDEFG1234XY" it is "1234". A number shorter than 11 characters makes Substring
            // throw, and with both numbers empty riskcode stays "".
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                riskcode = syxbaodanNo.Substring(7, 4);
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                riskcode = jqxbaodanNo.Substring(7, 4);
            }
            string show_risk_detailUrl = "http://" + hostaddr + "/prpall/processProduct.do?actionType=prepareUpdateProduct&businessType=PolicyCopy&policyNo=" + no + "&planCode=1369&endorSeqNo=000&baseActionType=view&productRiskCode={0}&isMaterial=false&riskCode={0}&acceptInsurance=null&isImage=false&productBlockId=risk&productModuleId=risk&firstInsertProduct=false&firstInsertProductSub=false";
            // The template uses {0} twice, so productRiskCode and riskCode both get the same code.
            show_risk_detailUrl = string.Format(show_risk_detailUrl, riskcode);
            string risk_in4text = HttpUtil.httpGetData(show_risk_detailUrl);
            string show_feeDetailUrl = "http://" + hostaddr + "/prpall/processProduct.do?actionType=prepareUpdateProduct&businessType=PolicyCopy&policyNo=" + no + "&planCode=1369&endorSeqNo=000&baseActionType=view&productRiskCode=1369&isMaterial=false&acceptInsurance=null&isImage=false&productBlockId=feeInfo&productModuleId=feeInfo&firstInsertProduct=false";
            string fee_detailText = HttpUtil.httpGetData(show_feeDetailUrl);
            // Json.NET writes the tuple as an object with Item1 to Item4, holding the base, item,
            // risk and fee pages in that order.
            Tuple<string, string, string, string> resultTuple = Tuple.Create(base_in4text, itemmotor_in4text, risk_in4text, fee_detailText);
            return JsonConvert.SerializeObject(resultTuple);
        }
    }
}
