/*
 * Builds a policy-info query URL from toubaodanNo and one of the two policy numbers, fetches it
 * with HttpUtil.WebGet decoded as UTF-8, and returns the raw response text.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;

using System.Web;
using System.Windows.Forms;

namespace InsuranceHelper
{
    class BaoDanGetterZF
    {
        public static string getBaoDanHtml4ZF(string toubaodanNo,string syxbaodanNo,string jqxbaodanNo)
        {
            string url= "http://yi.zhufengic.com/ipartner/policy/front/policyInfo?policyNo={0}&policyAppNo={1}&prodCode={2}&policyVersion=1";
            // syxbaodanNo wins over jqxbaodanNo. prodCode is the four characters of toubaodanNo
            // from index 7, so it needs at least 11 characters. With both numbers empty, the
            // unfilled template URL is fetched.
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                url = string.Format( url,syxbaodanNo,toubaodanNo,toubaodanNo.Substring(7,4));
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                url = string.Format(url,jqxbaodanNo, toubaodanNo,toubaodanNo.Substring(7,4));
            }
            string d2 = HttpUtil.WebGet(url, "utf-8");
            return d2;
        }
    
    }
}
