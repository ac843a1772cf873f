using InsuranceHelper;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace InsuranceHelper
{
    public partial class BaoDanGetterYA
    {
#if MISSING_GETTERS // uncalled; their DW_DATA_* request templates are not in the code (README)
        /// <summary>
        /// 获取父级保单
        /// </summary>
        /// <param name="toubaodanNo">投保单号</param>
        /// <param name="syxbaodanNo">商业险保单号</param>
        /// <param name="jqxbaodanNo">交强险保单号</param>
        public static String getBaoDanDetailPropare(String hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
            String url = "http://" + hostaddr + "/pcis/actionservice.ai";
            Encoding encoding = Encoding.UTF8;
            StringBuilder builder = new StringBuilder();

            // Only one number is sent. The commercial policy number wins over the compulsory one,
            // and the application number is the fallback. An empty string counts as absent, but a
            // string of spaces does not.
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                builder.Append("plyNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                builder.Append("plyNo=").Append(jqxbaodanNo);
            }
            else
            {
                // If toubaodanNo is null, Append adds nothing and the request carries "plyNo="
                // with no number.
                builder.Append("plyNo=").Append(toubaodanNo);
            }

            // Each key and value is URL-encoded on its own in UTF-8. The '=' inside CUST_DATA is
            // escaped too, so "plyNo=123" is sent as "plyNo%3d123". Keys and values go out as
            // spelled here, including SERVICE_MOTHOD and ACTION_SERVIC, so correcting a spelling
            // changes the request.
            String content = HttpUtility.UrlEncode("ACTION_HANDLE", encoding) + "=" + HttpUtility.UrlEncode("perform", encoding) + "&"
                  + HttpUtility.UrlEncode("BEAN_HANDLE", encoding) + "=" + HttpUtility.UrlEncode("baseAction", encoding) + "&"
                  + HttpUtility.UrlEncode("BIZ_SYNCH_CONTINUE", encoding) + "=" + HttpUtility.UrlEncode("false", encoding) + "&"
                  + HttpUtility.UrlEncode("BIZ_SYNCH_DESC", encoding) + "=" + HttpUtility.UrlEncode("", encoding) + "&"
                  + HttpUtility.UrlEncode("BIZ_SYNCH_LOCK", encoding) + "=" + HttpUtility.UrlEncode("", encoding) + "&"
                  + HttpUtility.UrlEncode("BIZ_SYNCH_MODULE_CODE", encoding) + "=" + HttpUtility.UrlEncode("", encoding) + "&"
                  + HttpUtility.UrlEncode("CODE_TYPE", encoding) + "=" + HttpUtility.UrlEncode("UTF-8", encoding) + "&"
                  + HttpUtility.UrlEncode("HELPCONTROLMETHOD", encoding) + "=" + HttpUtility.UrlEncode("common", encoding) + "&"
                  + HttpUtility.UrlEncode("SCENE", encoding) + "=" + HttpUtility.UrlEncode("UNDEFINED", encoding) + "&"
                  + HttpUtility.UrlEncode("SERVICE_MOTHOD", encoding) + "=" + HttpUtility.UrlEncode("getRelPlyNoForJoint", encoding) + "&"
                  + HttpUtility.UrlEncode("SERVICE_NAME", encoding) + "=" + HttpUtility.UrlEncode("policyQueryBizAction", encoding) + "&"
                  + HttpUtility.UrlEncode("SERVICE_TYPE", encoding) + "=" + HttpUtility.UrlEncode("ACTION_SERVIC", encoding) + "&"
                  + HttpUtility.UrlEncode("CUST_DATA", encoding) + "=" + HttpUtility.UrlEncode(builder.ToString(), encoding) + "&"
                  + HttpUtility.UrlEncode("DW_DATA", encoding) + "=" + HttpUtility.UrlEncode(DW_DATA_YA_PRE, encoding);
            // The form is encoded as UTF-8, but the reply is decoded as GB2312, so the two
            // encodings are chosen separately on purpose.
            Encoding contentDecoding = Encoding.GetEncoding("GB2312");
            return HttpUtil.httpPostData(url, content, contentDecoding);
        }
        /// <summary>
        /// Loads the details of a single policy. It uses the same service as getBaoDanDetail, but
        /// sends DW_DATA_YA and a product code matched to the policy type.
        /// </summary>
        public static String getBaoDanDetail4DSY(String hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {

            String url = "http://" + hostaddr + "/pcis/actionservice.ai";
            Encoding encoding = Encoding.UTF8;
            StringBuilder builder = new StringBuilder();

            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                // CUST_DATA is a list of key=value pairs joined by "###". Every key is sent in
                // every branch, even when its value is empty. Only the slot holding the number,
                // prodNoIsOt and which edrNo is "0" change between branches.
                builder.Append("scene=PLY_PRINTABLE_SCENE###prodNoIsOt=033001###dptCdeIsOt=");
                builder.Append("###syAppNo=");
                builder.Append("###jqAppNo=");
                builder.Append("###syPlyNo=").Append(syxbaodanNo);
                builder.Append("###jqPlyNo=");
                builder.Append("###taskId=###updTm=###appFromTmpl=###appNo=###relAppNo=###isCopy=");
                builder.Append("###relPlyNo=");
                builder.Append("###subSidiary=0251010000000");
                builder.Append("###jq_edrNo=");
                builder.Append("###sy_edrNo=0");
                builder.Append("###renewMrk=null");
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                // For a compulsory policy the number goes in jqPlyNo, prodNoIsOt is 030001 and
                // jq_edrNo is 0.
                builder.Append("scene=PLY_PRINTABLE_SCENE###prodNoIsOt=030001###dptCdeIsOt=");
                builder.Append("###syAppNo=");
                builder.Append("###jqAppNo=");
                builder.Append("###syPlyNo=");
                builder.Append("###jqPlyNo=").Append(jqxbaodanNo);

                builder.Append("###taskId=###updTm=###appFromTmpl=###appNo=###relAppNo=###isCopy=");
                builder.Append("###relPlyNo=");
                builder.Append("###subSidiary=0251010000000");
                builder.Append("###jq_edrNo=0");
                builder.Append("###sy_edrNo=");
                builder.Append("###renewMrk=null");
            }
            else
            {
                // With no policy number, the application number goes into relPlyNo under the
                // commercial product code. jq_edrNo is 0 here, as in the compulsory branch.
                builder.Append("scene=PLY_PRINTABLE_SCENE###prodNoIsOt=033001###dptCdeIsOt=");
                builder.Append("###syAppNo=");
                builder.Append("###jqAppNo=");
                builder.Append("###syPlyNo=");
                builder.Append("###jqPlyNo=");
                builder.Append("###taskId=###updTm=###appFromTmpl=###appNo=###relAppNo=###isCopy=");
                builder.Append("###relPlyNo=").Append(toubaodanNo);
                builder.Append("###subSidiary=0251010000000");
                builder.Append("###jq_edrNo=0");
                builder.Append("###sy_edrNo=");
                builder.Append("###renewMrk=null");
            }



            // This form is the same as the one in getBaoDanDetail except for DW_DATA.
            String content = UrlEncode("ACTION_HANDLE", encoding) + "=" + UrlEncode("perform", encoding) + "&"
                  + UrlEncode("ADAPTER_TYPE", encoding) + "=" + UrlEncode("JSON_TYPE", encoding) + "&"
                  + UrlEncode("BEAN_HANDLE", encoding) + "=" + UrlEncode("baseAction", encoding) + "&"
                  + UrlEncode("BIZ_SYNCH_CONTINUE", encoding) + "=" + UrlEncode("false", encoding) + "&"
                  + UrlEncode("CODE_TYPE", encoding) + "=" + UrlEncode("CODE_TYPE", encoding) + "&"
                  + UrlEncode("CUST_DATA", encoding) + "=" + UrlEncode(builder.ToString(), encoding) + "&"
                  + UrlEncode("DW_DATA", encoding) + "=" + UrlEncode(DW_DATA_YA, encoding) + "&"
                  + UrlEncode("HELPCONTROLMETHOD", encoding) + "=" + UrlEncode("common", encoding) + "&"
                  + UrlEncode("SCENE", encoding) + "=" + UrlEncode("UNDEFINED", encoding) + "&"
                  + UrlEncode("SERVICE_MOTHOD", encoding) + "=" + UrlEncode("initQuick", encoding) + "&"
                  + UrlEncode("SERVICE_NAME", encoding) + "=" + UrlEncode("quickAppDataLoadBizAction", encoding) + "&"
                  + UrlEncode("SERVICE_TYPE", encoding) + "=" + UrlEncode("ACTION_SERVIC", encoding);
            // A null decoding is passed, unlike getBaoDanDetailPropare, which names GB2312.
            return HttpUtil.httpPostData(url, content, (String)null);
        }

        /// <summary>
        /// 获得保单详情
        /// </summary>
        public static String getBaoDanDetail(String hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {

            String url = "http://" + hostaddr + "/pcis/actionservice.ai";
            Encoding encoding = Encoding.UTF8;
            StringBuilder builder = new StringBuilder();

            // Here prodNoIsOt names both products in every branch, unlike getBaoDanDetail4DSY.
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                builder.Append("scene=PLY_PRINTABLE_SCENE###prodNoIsOt=033001_030001###dptCdeIsOt=");
                builder.Append("###syAppNo=");
                builder.Append("###jqAppNo=");
                builder.Append("###syPlyNo=").Append(syxbaodanNo);
                builder.Append("###jqPlyNo=");
                builder.Append("###taskId=###updTm=###appFromTmpl=###appNo=###relAppNo=###isCopy=");
                // relPlyNo gets the application number in every branch, alongside any policy
                // number. If toubaodanNo is null, the value is left empty.
                builder.Append("###relPlyNo=").Append(toubaodanNo);
                builder.Append("###subSidiary=0251010000000");
                builder.Append("###jq_edrNo=");
                builder.Append("###sy_edrNo=0");
                builder.Append("###renewMrk=null");
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                builder.Append("scene=PLY_PRINTABLE_SCENE###prodNoIsOt=033001_030001###dptCdeIsOt=");
                builder.Append("###syAppNo=");
                builder.Append("###jqAppNo=");
                builder.Append("###syPlyNo=");
                builder.Append("###jqPlyNo=").Append(jqxbaodanNo);

                builder.Append("###taskId=###updTm=###appFromTmpl=###appNo=###relAppNo=###isCopy=");
                builder.Append("###relPlyNo=").Append(toubaodanNo);
                builder.Append("###subSidiary=0251010000000");
                builder.Append("###jq_edrNo=0");
                builder.Append("###sy_edrNo=");
                builder.Append("###renewMrk=null");
            }
            else
            {
                builder.Append("scene=PLY_PRINTABLE_SCENE###prodNoIsOt=033001_030001###dptCdeIsOt=");
                builder.Append("###syAppNo=");
                builder.Append("###jqAppNo=");
                builder.Append("###syPlyNo=");
                builder.Append("###jqPlyNo=");
                builder.Append("###taskId=###updTm=###appFromTmpl=###appNo=###relAppNo=###isCopy=");
                builder.Append("###relPlyNo=").Append(toubaodanNo);
                builder.Append("###subSidiary=0251010000000");
                builder.Append("###jq_edrNo=0");
                builder.Append("###sy_edrNo=");
                builder.Append("###renewMrk=null");
            }



            // Field order matches getBaoDanDetail4DSY; DW_DATA_DSY is the only differing value.
            String content = UrlEncode("ACTION_HANDLE", encoding) + "=" + UrlEncode("perform", encoding) + "&"
                  + UrlEncode("ADAPTER_TYPE", encoding) + "=" + UrlEncode("JSON_TYPE", encoding) + "&"
                  + UrlEncode("BEAN_HANDLE", encoding) + "=" + UrlEncode("baseAction", encoding) + "&"
                  + UrlEncode("BIZ_SYNCH_CONTINUE", encoding) + "=" + UrlEncode("false", encoding) + "&"
                  + UrlEncode("CODE_TYPE", encoding) + "=" + UrlEncode("CODE_TYPE", encoding) + "&"
                  + UrlEncode("CUST_DATA", encoding) + "=" + UrlEncode(builder.ToString(), encoding) + "&"
                  + UrlEncode("DW_DATA", encoding) + "=" + UrlEncode(DW_DATA_DSY, encoding) + "&"
                  + UrlEncode("HELPCONTROLMETHOD", encoding) + "=" + UrlEncode("common", encoding) + "&"
                  + UrlEncode("SCENE", encoding) + "=" + UrlEncode("UNDEFINED", encoding) + "&"
                  + UrlEncode("SERVICE_MOTHOD", encoding) + "=" + UrlEncode("initQuick", encoding) + "&"
                  + UrlEncode("SERVICE_NAME", encoding) + "=" + UrlEncode("quickAppDataLoadBizAction", encoding) + "&"
                  + UrlEncode("SERVICE_TYPE", encoding) + "=" + UrlEncode("ACTION_SERVIC", encoding);

            return HttpUtil.httpPostData(url, content, (String)null);


        }
#endif


    }
}
