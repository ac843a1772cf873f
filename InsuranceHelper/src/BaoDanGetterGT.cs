/*
 * Reads GT business details through a JSON interface. getParams logs in with the stored company
 * credentials and returns "token;comCode". getBaoDanDetail4GT puts both values and the policy
 * number into a UseBusiness request, which it posts GBK-encoded with HttpUtil.Cookie. Each detail
 * call performs a new login first.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
namespace InsuranceHelper
{
    /// <summary>
    /// GT获取保单数据
    /// </summary>
    class BaoDanGetterGT
    {
        public static string getBaoDanDetail4GT(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string url = "http://gt-portal.example/temp/interFaces/common/UseBusiness.do";
            string policyNo = "";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                policyNo = syxbaodanNo;
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                policyNo = jqxbaodanNo;
            }
            // getParams always returns a string containing ";", so rs[0] is the token and rs[1]
            // the com code.
            string[] rs=getParams().Split(';');
            // The doubled braces are literal JSON braces for string.Format; only {0}, {1} and {2}
            // are filled.
            string postStr = "{{\"head\":{{\"transCode\":\"UseBusiness\",\"transType\":\"Req\",\"token\":\"{0}\"}},\"contractNo\":\"{1}\",\"businessType\":\"4\",\"relatedType\":\"3\",\"endorType\":\"\",\"loginCom\":\"{2}\"}}";
             postStr=string.Format(postStr, rs[0],policyNo,rs[1]);
            string htmlCon = HttpUtil.httpPostData2(url, postStr,Encoding.GetEncoding("gbk"), HttpUtil.Cookie);
            return htmlCon;
        }

        /// <summary>
        /// 获取登录token和com
        /// </summary>
        public static string getParams()
        {
            string userName = MyApplication.CurInsCompInfo.CompLoginName;
            string userPwd = MyApplication.CurInsCompInfo.CompLoginPwd;
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userPwd))
            {
                // With no username or password, a fixed pair is returned and no login request is
                // sent.
                return "YOUR_TOKEN;YOUR_COM_CODE";
            }
            string url = "http://gt-portal.example/temp/interFaces/common/Login.do";
            string pararm = "{{\"head\":{{\"transCode\":\"Login\",\"transType\":\"Req\",\"token\":\"\"}},\"userCode\":\"{0}\",\"pwd\":\"{1}\"}}";
            pararm = string.Format(pararm, userName, userPwd);
            string strCont = HttpUtil.httpPostData2(url, pararm,Encoding.GetEncoding("gbk"));
            string token = "",comm = "";
            JObject jsonObj = JObject.Parse(strCont);
            // These raw text checks keep the lookups below from running when the field is absent;
            // a missing value stays "", giving results such as "abc;" or ";".
            if (strCont.Contains("token"))
            {
                token = jsonObj["head"]["token"].ToString();
            }
            if (strCont.Contains("comCode"))
            {
                // The com code is read from the first element of the loginCom array.
                comm = JObject.Parse(jsonObj["loginCom"][0].ToString())["comCode"].ToString();
            }
            return token+";"+comm;

        }
    } 
}
