/*
 * Looks up one policy by sending its number as a JSON POST to the host's browsePolicy endpoint and
 * returning the raw response text. Before the request it falls back from the commercial to the
 * compulsory policy number, and fills the shared current account from the first stored credential
 * if none is set.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using InsuranceHelper.Database;
using Newtonsoft.Json;
using InsuranceHelper.Company;

namespace InsuranceHelper.Company
{
    public class BaoDanGetterZYI
    {
        /// <summary>
        /// 入口函数
        /// </summary>
        /// <param name="toubaodanNo">传入投保单号</param>
        /// <param name="syxbaodanNo">传入商业险保单号</param>
        /// <param name="jqxbaodanNo">传入交强险保单号</param>
        /// <param name="hosturl">传入域名</param>
        /// <returns>返回保单查询结果</returns>
        public static String getBaoDanHtml(String toubaodanNo, String syxbaodanNo, String jqxbaodanNo, String hosturl)
        {
            // An empty commercial number means the compulsory number is queried instead; for
            // example, syx "" with jqx "J1" sends policyNo "J1".
            if (string.IsNullOrEmpty(syxbaodanNo))
            {
                syxbaodanNo = jqxbaodanNo;
            }

            // The account is filled in only once; the list indexer throws if UserPwdList is empty.
            if(MyApplication.CurInsCompInfo.AccountInfo==null)
            {
                List<AccountInfo> ListAcc = MyApplication.CurInsCompInfo.UserPwdList;
                // A new AccountInfo receives only the name and password, rather than referencing
                // the list entry.
                MyApplication.CurInsCompInfo.AccountInfo = new AccountInfo();
                MyApplication.CurInsCompInfo.AccountInfo.UserName = ListAcc[0].UserName;
                MyApplication.CurInsCompInfo.AccountInfo.Password = ListAcc[0].Password;
            }

            // 声明
            String result = "";
            string urlPolicy = "";

            // 查询保单
            urlPolicy = hosturl + "/api/pa/policy/browsePolicy";
            // The request body is a single-field object, {"policyNo": value}.
            JObject itemPolicy = new JObject();
            itemPolicy.Add("policyNo", syxbaodanNo);
            result = post(urlPolicy, itemPolicy.ToString());
            
            return result;
        }
       
        /// <summary>
        /// post方法封装
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string post(string url, string param)
        {
            HttpHelper httpHelper = new HttpHelper();
            HttpItem httpItem = new HttpItem()
            {
                URL = url,//URL     必需项
                Method = "post",//URL     可选项 默认为Get
                Postdata = param,
                ContentType = "application/json;charset=utf-8"//请求类型
            };
            // 加载保单
            HttpResult httpResult = httpHelper.GetHtml(httpItem);

            // 得到html代码
            string html = httpResult.Html;

            // The response is returned unparsed, as received.
            return html;
        }
    }
}
