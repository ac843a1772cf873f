/*
 * Builds query URLs against one remote policy web system and returns its raw responses as text.
 * getBaoDanHtml4JT joins two GET responses: a detail page keyed by the given numbers, and a
 * print-list page that also needs a cAppNo. That cAppNo comes from a form POST search limited to
 * today's date, under the department code scraped from the first deptOrgCde option. If that search
 * throws, getcAppNo1 walks every channelCode option and its team departments instead. All requests
 * go through get and post, which attach the cookie HttpUtil.getCookie gives for the URL and the
 * proxy from MyApplication.CurInsCompInfo.
 */
using System;
using System.Linq;
using System.Text;
using HtmlAgilityPack;


using System.Net;

using System.Net.Http;
using System.Threading;
using Newtonsoft.Json;

using Newtonsoft.Json.Linq;

namespace InsuranceHelper
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so calls share nothing beyond what
    /// HttpUtil and MyApplication hold.
    /// </summary>
    public class BaoDanGetterJT
    {

        /// <summary>
        /// The result is the two response bodies joined with no separator, detail first, so a
        /// caller that needs them apart must split the text itself.
        /// </summary>
        public static String getBaoDanHtml4JT(String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {

            return getDetailInfo(toubaodanNo, syxbaodanNo, jqxbaodanNo) + getYewuriqi(toubaodanNo, syxbaodanNo, jqxbaodanNo);


        }
        /// <summary>
        /// The query string always starts with cAppType=A&amp;method=detailInfo, and each number is
        /// appended only when it is non-null and non-empty. With all three empty, the URL carries
        /// only those two parameters.
        /// </summary>
        private static String getDetailInfo(String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("http://pcis.jtxt.ejintai.com/cbs_auto_policy/sel/queryPlyByCarAppNo.do");


            sb.Append("?cAppType=A&method=detailInfo");
            if (toubaodanNo != null && toubaodanNo.Length > 0)
                sb.Append("&cCarAppNo=").Append(toubaodanNo);
            // jqxbaodanNo takes precedence for cPlyNo: with jqx X1 and syx S1 the URL gets
            // &cPlyNo=X1, and syxbaodanNo is used only when jqxbaodanNo is null or empty. Values
            // are appended without URL encoding.
            if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
                sb.Append("&cPlyNo=").Append(jqxbaodanNo);
            else if (syxbaodanNo != null && syxbaodanNo.Length > 0)
                sb.Append("&cPlyNo=").Append(syxbaodanNo);

            return get(sb.ToString());
        }


        private static String getYewuriqi(String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
            String cAppNo = "";
           
            String template = "http://pcis.jtxt.ejintai.com/cbs_auto_policy/sel/queryPrintList.do?plyNo={0}&cAppNo={1}";
            String plyNo = syxbaodanNo;

            // Same precedence as in getDetailInfo, but jqxbaodanNo must be non-null here because
            // its Length is read directly.
            if (jqxbaodanNo.Length > 0)
            {

                plyNo = jqxbaodanNo;
            }

            // The department-based lookup is tried first, and any exception from it (a parse
            // failure, a missing node) switches to getcAppNo1. If the first lookup returns an
            // empty string without throwing, the fallback is not tried. If the fallback also
            // throws, cAppNo stays empty and the print list is still requested with an empty
            // cAppNo.
            try
            {
                cAppNo = getcAppNo(plyNo);
            }
            catch (Exception e)
            {
                try
                {
                    //上海单分公司访问不到
                    cAppNo = getcAppNo1(plyNo);
                }catch(Exception e2)
                {

                }
                
            }
            
            // For example, plyNo P9 and cAppNo A7 give queryPrintList.do?plyNo=P9&cAppNo=A7, with
            // both values inserted unencoded.
            template =  string.Format(template, plyNo, cAppNo);

            return get(template);
        }
        /// <summary>
        /// 获取机构cOperOrg
        /// </summary>
        /// <returns></returns>
        private static String getJigouCode()
        {
            String url = "http://pcis.jtxt.ejintai.com/cbs_auto_policy/sysmenu/initInsureMultiPolicyPage.do";
            HtmlAgilityPack.HtmlDocument hd = new HtmlDocument();

            String html = get(url);
            hd.LoadHtml(html);
            // SelectSingleNode returns null when the page has no deptOrgCde select, so the next
            // line then throws. getcAppNo passes that exception up to the catch in getYewuriqi.
            HtmlNode nameRoot = hd.DocumentNode.SelectSingleNode("//select[@id='deptOrgCde']/option[1]");
            string res = nameRoot.Attributes["value"].Value;


            return res;
        
        }

        /// <summary>
        /// Sends toubaodanNo alone as the cCarAppNo form field and returns the raw response body.
        /// </summary>
        public static String getHBdata(String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
            String url = "http://pcis.jtxt.ejintai.com/cbs_auto_policy/undrhistory.do";
            String param = "cCarAppNo=" + toubaodanNo;
           return post(url, param);

        }

        /// <summary>
        /// Posts a policy search limited to the getJigouCode department and to applications dated
        /// today. It then scans the JSON result array for the row whose cPlyNo equals bandanNo
        /// exactly and returns that row's cAppNo, or an empty string when no row matches.
        /// </summary>
        private static String getcAppNo(String bandanNo)
        {
            String cAppNo = "";
            // Today's local date in yyyy-MM-dd fills both tStartDate and tEndDate, because {2}
            // appears twice, so the search window is a single day.
            String startDate = System.DateTime.Now.ToString("yyyy-MM-dd");
           
            String jgycode = getJigouCode();


            String url = @"http://pcis.jtxt.ejintai.com/cbs_auto_policy/insure/query/queryInsurePolicy.do";


            String param = "pageSize=30&pageNo=1&count=1&maxPage=1&&deptOrgCde={0}&includeDownDept=1&includeOthersOpr=1&plyNo={1}&queryTmType=tAppTm&tStartDate={2}&tEndDate={2}";
            param = string.Format(param, jgycode, bandanNo, startDate);

            String jsonstr = post(url, param);


            // Expects a top-level object whose result is an array of rows with cPlyNo and cAppNo;
            // any other shape throws, which sends getYewuriqi to its fallback.
            JObject jo = JObject.Parse(jsonstr);
            JArray jar = JArray.Parse(jo["result"].ToString());
            for (int j = 0; j < jar.Count; j++)
            {
                // The first exact match wins, and any later row with the same cPlyNo is ignored.
                if (jar[j]["cPlyNo"].ToString() == bandanNo)
                {
                    cAppNo = jar[j]["cAppNo"].ToString();
                    break;
                }
            }



            return cAppNo;
        }


        /// <summary>
        /// Fallback that does not read deptOrgCde: for each channelCode option it fetches that
        /// channel's team departments, then runs the same one-day search per department by
        /// deptTeamCde. It returns the cAppNo of the first row of a non-empty result, or an empty
        /// string if every search comes back empty.
        /// </summary>
        private static String getcAppNo1(String bandanNo)
        {
            String startDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            String cAppNo = "";
       
            String url = @"http://pcis.jtxt.ejintai.com/cbs_auto_policy/sysmenu/initInsureMultiPolicyPage.do";

            String html = get(url);
            HtmlAgilityPack.HtmlDocument hd = new HtmlDocument();
            hd.LoadHtml(html);
            HtmlNodeCollection nameRoot = hd.DocumentNode.SelectNodes("//select[@id='channelCode']/option");


            // Starts at index 1, skipping the first option. SelectNodes returns null when the
            // select is absent, and reading Count then throws.
            for (int i = 1; i < nameRoot.Count; i++)
            {
                
                string csyCde = nameRoot[i].Attributes["value"].Value;

                String param = "deptOrgCde=&channelCode=" + csyCde;
                String url2 = @"http://pcis.jtxt.ejintai.com/cbs_auto_policy/com/queryTeamDeptListByOrgDpeAndCha.do";
                String js = post(url2, param);


                // The reply must be a JSON array of objects, each carrying deptCde.
                JArray jao = JArray.Parse(js);
                foreach (JToken item in jao)
                {
                    string ddeptCde = item["deptCde"].ToString();
                    // Date range is today only, matching the first lookup, so only applications
                    // made today are found by this path.
                    String param1 = "pageSize=30&pageNo=1&count=0&maxPage=0&channelCode=&deptTeamCde={0}&plyNo={1}&queryTmType=tAppTm&tStartDate={2}&tEndDate={2}";
                    param1 = string.Format(param1, ddeptCde, bandanNo, startDate);

                    String url3 = @"http://pcis.jtxt.ejintai.com/cbs_auto_policy/insure/query/queryInsurePolicy.do";


                    String js3 = post(url3, param1);


                    JObject job = JObject.Parse(js3);
                    // HasValues is true for a non-empty result array; the first row is taken
                    // without comparing its cPlyNo with bandanNo.
                    if (job["result"].HasValues)
                    {
                        JArray jan = JArray.Parse(job["result"].ToString());

                        cAppNo = jan[0]["cAppNo"].ToString();

                        // This break leaves only the department loop; the channel loop goes on to
                        // the next option.
                        break;
                    }


                }

            }

            return cAppNo;
        }
      



            /// <summary>
            /// Sends a GET with an empty referer and body, Timeout 100000 and ReadWriteTimeout
            /// 30000, and a fixed browser user agent. It returns result.Html.
            /// </summary>
            private static  String get(String url)
        {
             

            HttpHelper http = new HttpHelper();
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
            //得到HTML代码
            HttpResult result = http.GetHtml(item);

            string html = result.Html;
            string cookie = result.Cookie;


            return html;
        }
        /// <summary>
        /// Same settings as get, but with method post and param as the body. param must already be
        /// form-encoded key=value pairs joined by &amp;, as every caller builds it by hand.
        /// </summary>
        private static  String post(String url,String param)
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
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            //得到HTML代码
            HttpResult result = http.GetHtml(item);

            string html = result.Html;
            string cookie = result.Cookie;
            return html;


        }

    }
}
