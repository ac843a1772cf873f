/*
 * Fetches the HTML show page of one insurance policy. getDetailInfo builds the page URL from the
 * compulsory or commercial policy number, and get requests it with HttpHelper, using the cookie
 * HttpUtil gives for that URL and the proxy of MyApplication.CurInsCompInfo.
 */
using System;

namespace InsuranceHelper
{
    public class BaoDanGetterZY
    {
        //获得保单信息
        public static string getDetailInfo(string toubaodanNo,string syxbaodanNo, string jqxbaodanNo)
        {
            string url = null;
            // Here the compulsory number wins when both are given, the reverse of the order in
            // BaoDanGetterZM. Each branch fills BizNo and picks the 0507 or 0501 page and
            // RiskCode.
            if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {//交强险
                url = "http://cs.bocins.com:7001/prpall/0507/tbcbpg/UIPrPoEn0507Show.jsp?BIZTYPE=POLICY&BizNo={0}&SHOWTYPE=SHOW&RiskCode=0507&PowerRenewalFlag=";
                url = string.Format(url, jqxbaodanNo);
            }
            else if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {//商业险
                url = "http://cs.bocins.com:7001/prpall/0501/tbcbpg/UIPrPoEn0501Show.jsp?BIZTYPE=POLICY&BizNo={0}&SHOWTYPE=SHOW&RiskCode=0501&PowerRenewalFlag=";
                url = string.Format(url, syxbaodanNo);
            }
            return get(url);
        }
        private static string get(string url)
        {
            HttpHelper http = new HttpHelper();
            // The request carries the cookie HttpUtil.getCookie returns for this URL, follows
            // redirects and asks for the result as a string.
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
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result = http.GetHtml(item);
            // Only the body goes back to the caller; the cookie HttpHelper returns is stored in a
            // local and not used.
            string html = result.Html;
            string resultCookies = result.Cookie;
            return html;
        }
    }
}
