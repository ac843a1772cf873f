/*
 * Builds a policy-reading query URL from up to three optional numbers, fetches it through get, and
 * returns the response, showing a message box when the fetch looks failed.
 */
using System;
using System.Text;

namespace InsuranceHelper
{
    public partial class BaoDanGetterYC
    {
        public static string getBaoDanHtml4YC(String hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
            hostaddr = "www.95552.cc:16800";
            string htmlStr = "";
            StringBuilder sb = new StringBuilder();
            sb.Append("http://").Append(hostaddr)
                .Append("/pcis/policy/universal/quickapp/vhl_quick_app.jsp");
            sb.Append("?scene=PLY_APP_READ_SCENE&subSidiary=05&dptCde=0523&prodNo=0338_0326&isUnion0360=false");
            // Each number is appended only when non-null and non-empty, so any combination,
            // including none, still forms a query.
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&sy_appNo=").Append(syxbaodanNo);
            }
            if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&jq_appNo=").Append(jqxbaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&relAppNo=").Append(toubaodanNo);
            }
            htmlStr = get(sb.ToString());
            // A null result or one under 100000 characters counts as failure, but it is still
            // returned, so callers must check it themselves.
            if (htmlStr == null || htmlStr.Length < 100000)
            {
                MessageBoxAuto.Show("获取数据失败, 请在网络畅通时再尝试操作", "提示");
            }
            return htmlStr;

        }
    }
}
