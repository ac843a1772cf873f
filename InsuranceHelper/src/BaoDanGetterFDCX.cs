/*
 * Fetches an FDCX motor policy view page. The given sub-policy number is first resolved to its
 * parent policy number through a paged query POST, then the view URL is POSTed with body "H="
 * through HttpUtil.httpPostData and the response text is returned.
 */
using System.Windows.Forms;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
namespace InsuranceHelper
{
    /// <summary>
    /// FDCX获取保单数据
    /// 注意：从传进来需要重新获取包单号
    /// </summary>
    class BaoDanGetterFDCX
    {
        public static string getBaoDanHtml4FDCX(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string url = "http://" + hostaddr + "/pimp/policy/motor/viewPolicy.do?policyNo={0}";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                // The commercial number is used first. If both numbers are empty, the URL keeps
                // the literal "{0}".
                url = string.Format(url, getZongPlicyNo(hostaddr, syxbaodanNo));
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                url = string.Format(url, getZongPlicyNo(hostaddr, jqxbaodanNo));
            }
            string prr = "H=";
            string htmlCon = HttpUtil.httpPostData(url, prr,null);
            return htmlCon;
        }

        ///<summary>
        /// 根据子保单获取总保单号
        /// </summary>
        private static string getZongPlicyNo(string hostaddr, string plicyNo)
        {
            // Returns the policyNo of the first row in the query's "rows" array. Any failure, such
            // as non-JSON text, a missing "rows" member or an empty array, is caught and gives "",
            // so the view URL then ends with "policyNo=".
            string strNo = "";
            string url = "http://" + hostaddr + "/pimp//policy/motor/queryPolicy.do?guPolicyRiskDto.riskCode=&guPolicyRiskDto.planCode=&guPolicyMainDto.proposalNo=&guPolicyRiskDto.subProposalNo=&guPolicyMainDto.policyNo=&guPolicyRiskDto.subPolicyNo={0}&guPolicyMainDto.inputDate_ForQueryStart=&guPolicyMainDto.inputDate_ForQueryEnd=&guPolicyMainDto.underwriteEndDate_ForQueryStart=&guPolicyMainDto.underwriteEndDate_ForQueryEnd=&guPolicyRiskDto.startDate_ForQueryStart=&guPolicyRiskDto.startDate_ForQueryEnd=&guPolicyRiskDto.endDate_ForQueryStart=&guPolicyRiskDto.endDate_ForQueryEnd=&guPolicyMainDto.appliName=&guPolicyMainDto.insuredName=&guPolicyItemMotorDto.licenseNo=&guPolicyItemMotorDto.frameNo=&guPolicyItemMotorDto.engineNo=";
            try
            {
                url = string.Format(url, plicyNo);
                // Only page 1 with up to 10 rows is asked for, and only the first row is read.
                string prr = "page=1&rows=10";
                string htmlCon = HttpUtil.httpPostData(url, prr,null);
                JObject jsonObj = JObject.Parse(htmlCon);
                if (jsonObj != null)
                {
                    JArray jsonObj1 = JArray.Parse(jsonObj["rows"].ToString());
                    if (jsonObj1 != null)
                    {
                        return jsonObj1[0]["policyNo"].ToString();
                    }
                }
            }
            catch
            {
 
            }
            return strNo;
        }
    }
}
