using System;
using System.Linq;
using mshtml;
using InsuranceHelper.Util;
using InsuranceHelper.Company;
using System.Windows.Forms;

namespace InsuranceHelper
{
    public class BaoDanGetter
    {
        /// <summary>
        /// Copied from MyApplication.currHostUrl on every call. Only the zycc and dj handlers use
        /// it, in place of the page URL.
        /// </summary>
        private static string hostUrl { get; set; }
        /// <summary>
        /// 获取保单的转型数据和html 数据
        /// </summary>
        /// <param name="type">数据类型 分为原始HTML ， 拼接转型后的数据</param>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static string getBaodanWebData(Constant.DataFlags type, HTMLDocument doc, Param param = null)
        {
            // url stays "" when doc is null. Handlers that read doc.url directly still need a
            // non-null doc.
            string url = "";
            if (doc != null)
            {
                url = doc.url;
            }

            // The static fields must be filled before any handler runs, because the handlers take
            // the numbers from them rather than from arguments.
            toubaodanNo = MyApplication.curTouBaoDanNo;
            syxbaodanNo = MyApplication.curSybaodanNo;
            jqxbaodanNo = MyApplication.curJqxbandanNo;
            bigproposalno = MyApplication.curBigProposalNo;
            hostUrl = MyApplication.currHostUrl;
            // A non-null param replaces the MyApplication application number, and routes BaodanNo
            // by InsuranceType. "0" fills only syxbaodanNo and "1" fills only jqxbaodanNo. Any
            // other value, including null, leaves both policy numbers empty.
            if (param != null)
            {
                toubaodanNo = param.ToubaodanNo;
                syxbaodanNo = param.InsuranceType == "0" ? param.BaodanNo : "";
                jqxbaodanNo = param.InsuranceType == "1" ? param.BaodanNo : "";
            }
            // compCode stays "" when no company is selected, which leads to the early empty
            // return.
            string compCode = "";
            if (MyApplication.CurInsCompInfo != null)
            {
                compCode = MyApplication.CurInsCompInfo.ClientCode;
            }
            
            // Matching below uses Equals, so it is exact and case-sensitive. A code with other
            // casing or surrounding spaces falls through to the final empty return.
            if (compCode == null || compCode.Length <= 0)
            {
                return string.Empty;
            }
            else if (compCode.Equals("zbtf"))//众保集团
            {
                return getBdDataForZBTF(type, url, param);
            }
            else if (compCode.Equals("xzbtf"))//新众保互通
            {
                return getBdDataForZBWW(type, url);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("gsc"))//工商
            {
                return getBdDataForGSC(type, doc, param);
            }
            else if (compCode.Equals("xgsc"))//新工商
            {
                return getBdDataForXGSC(type, doc, param);
            }
            else if (compCode.Equals("xbbw"))//新中保财
            {
                return getBdDataForXBBW(type, doc, param);
            }
            else if (compCode.Equals("gscv"))//工商
            {
                return getBdDataForNewXGSC(type, doc, param);
            }
#endif
            else if (compCode.Equals("ht"))//华泰
            {
                return getBdDataForHT(type, doc);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("xht"))//新华泰
            {
                return getBdDataForXHT(type, doc);
            }
            else if (compCode.Equals("yd"))//阳光
            {
                return getBdDataForYD(type, doc);
            }
#endif
            else if (compCode.Equals("ya"))//平安
            {
                return getBdDataForYA(type, url, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("dd"))//都邦
            {
                return getBdDataForDD(type, doc);
            }
            else if (compCode.Equals("xdd"))//新都邦
            {
                return getBdDataForXDD(type, doc);
            }
            else if (compCode.Equals("newdd"))//新都邦2
            {
                return getBdDataForNEWDD(type, doc);
            }
#endif
            else if (compCode.Equals("zy"))//中银
            {
                return getBdDataForZY(type, doc);
            }
            else if (compCode.Equals("zj"))//中际
            {
                return getBdDataForZJ(type, doc, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("zhlh"))//中华联合
            {
                return getBdDataForZHLH(type, url, param);
            }
            else if (compCode.Equals("xzhlh"))//新中华联合
            {
                return getBdDataForXZHLH(type, url, param);
            }
#endif
            else if (compCode.Equals("yc"))//渝财
            {
                return getBdDataForYC(type, url, param);
            }
            else if (compCode.Equals("jt"))//锦泰
            {
                return getBdDataForJT(type);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("ha"))//华安
            {
                return getBdDataForHA(type, url);
            }
            else if (compCode.Equals("xha"))//新华安
            {
                return getBdDataForXHA(type, doc);
            }
#endif
            else if (compCode.Equals("hab2b"))//华安b2b新报价
            {
                return getBdDataForHAB2B(type, doc);
            }
            else if (compCode.Equals("astp"))//安盛天平
            {
                return getBdDataForASTP(type, doc, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("tp"))//太平
            {
                return getBdDataForTP(type, doc);
            }
            else if (compCode.Equals("xtp"))//新太平
            {
                return getBdDataForXTP(type, doc);
            }
            else if (compCode.Equals("lpa") || compCode.Equals("pa"))//平安
            {
                return getBdDataForPA(type, url, doc, param);
            }
#endif
            else if (compCode.Equals("tpy"))//天平财产保险股份
            {
                if (url.Contains("issue.cpic.com.cn"))
                {
                    return getBdDataForTPY2(type, url, param);
                }
                return getBdDataForTPY(type, doc);
            }
            else if (compCode.Equals("hndd"))
            {
                return string.Empty;
            }
            else if (compCode.Equals("ma"))//美亚
            {
                return getBdDataForMA(type, url);
            }
            else if (compCode.Equals("yg"))//阳光保险
            {
                return getBdDataForYG(type, doc);
            }
            else if (compCode.Equals("xyg"))//新阳光保险
            {
                return getBdDataForXYG(type, doc);
            }
            else if (compCode.Equals("xd"))//鑫都保险
            {
                return getBdDataForXD(type, url, param);
            }
            else if (compCode.Equals("xxd"))//鑫都保险
            {
                return getBdDataForXXD(type, url, param);
            }
            else if (compCode.Equals("bh"))//安邦保险
            {
                return getBdDataForBH(type, doc, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("ts")) // 天安保险
            {
                return getBdDataForTS(type, url, param);
            }
#endif
            else if (compCode.Equals("am"))//安盟
            {
                return getBdDataForAM(type, doc);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("xa"))//新安
            {
                return getBdDataForXA(type, url);
            }
#endif
            else if (compCode.Equals("lb"))//乐爆
            {
                return getBdDataForLB_New(type, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("hh"))//华海
            {
                return getBdDataForHH(type, url, param);
            }
#endif
            else if (compCode.Equals("xhh")) //华海新
            {
                return getBdDataForXHH(type, url, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("ca"))//长安
            {
                return getBdDataForCA(type, url, param);
            }
#endif
            else if (compCode.Equals("ah"))//安华
            {
                return getBdDataForAH(type, doc);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("ct"))//长堂
            {
                return getBdDataForCT(type, url);
            }
#endif
            else if (compCode.Equals("fdcx"))//富德财险
            {
                return getBdDataForFDCX(type, url);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("db"))//大成财险
            {
                return getBdDataForDB(type, url);
            }
            else if (compCode.Equals("ta"))//泰安
            {
                return getBdDataForTA(type, url, param);
            }
            else if (compCode.Equals("xta"))//泰安
            {
                return getBdDataForXTA(type, url, param);
            }
            else if (compCode.Equals("zc"))//紫金(原:中煤)
            {
                return getBdDataForZC(type, url, param);
            }
            else if (compCode.Equals("xzc"))//紫金(原:中煤)
            {
                return getBdDataForXZC(type, url, param);
            }
#endif
            else if (compCode.Equals("dh"))//东海保险
            {
                return getBdDataForDH(type, doc, param);
            }
            else if (compCode.Equals("gt"))//国泰保险
            {
                return getBdDataForGT(type, url);
            }
            else if (compCode.Equals("gy"))//国寿财险
            {
                return getBdDataForGY(type, url);
            }
            else if (compCode.Equals("zm"))//中美
            {
                return getBdDataForZM(type, url);
            }
            else if (compCode.Equals("ac"))//安诚保险
            {
                return getBdDataForAC(type, url, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("ab"))//安邦
            {
                return getBdDataForAB(type, url);
            }
            else if (compCode.Equals("dj"))//大家
            {
                return getBdDataForDJ(type, url);
            }
#endif
            else if (compCode.Equals("cj"))//长江
            {
                return getBdDataForCJ(type, url, param);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("zlcx"))//中路
            {
                return getBdDataForZL(type, url, param);
            }
#endif
            else if (compCode.Equals("zf"))//中联
            {
                return getBdDataForZF(type, url);
            }
            else if (compCode.Equals("hncx"))//华泰
            {
                return getBdDataForHN(type, url);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
            else if (compCode.Equals("zscx"))//中石
            {
                return getBdDataForZS(type, url);
            }
            else if (compCode.Equals("hxbx"))//华兴
            {
                return getBdDataForHX(type, url, param);
            }
            else if (compCode.Equals("xhncx"))//新华泰
            {
                return getBdDataForXHNCX(type);
            }
            else if (compCode.Equals("bbw"))//中保
            {
                return getBdDataForBBW(type, url);
            }
            else if (compCode.Equals("fb"))//粤安
            {
                return getBdDataForFB(type, url);
            }
            else if (compCode.Equals("xfb"))//新粤安
            {
                return getBdDataForXFB(type, url);
            }
            else if (compCode.Equals("sxbx"))//史带保险
            {
                return getBdDataForSX(type, url);
            }
            else if (compCode.Equals("hb"))//华农保险合并信保
            {
                return getBdDataForHB(type, url);
            }
            else if (compCode.Equals("xhb"))//新华NC信保
            {
                return getBdDataForXHB(type, url);
            }
#endif
             else if (compCode.Equals("axcx"))//安心财险
            {
                return getBdDataForAXCX(type, url, param);
            }
             else if (compCode.Equals("xzm"))//中煤兴隆
            {
                return getBdDataForXZM(type);
            }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
             else if (compCode.Equals("xah"))//经代安华
             {
                 return getBdDataForAHNY(type, url);
             }
             else if (compCode.Equals("bhwy"))//经代安华
             {
                 return getBdDataForBHWY(type, url);
             }
             else if (compCode.Equals("zbtfyx"))//众保同飞易邮
             {
                 return getBdDataForZBTFYX(type, url);
             }
#endif
             else if (compCode.Equals("zycc"))//中意车险
             {
                 return getBdDataForZYY(type, hostUrl);
             }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
             else if (compCode.Equals("xzl"))//新中路
             {
                 return getBdDataForXZL(type, url);
             }
             else if (compCode.Equals("qhbx"))//前海保险
             {
                 return getBdDataForQHBX(type, url);
             }
             else if (compCode.Equals("xzy"))//新中银保险
             {
                 return getBdDataForXZY(type, url);
             }
             else if (compCode.Equals("xyd"))//新阳光保险
             {
                 return getBdDataForXYD(type, doc);
             }
#endif
             else if (compCode.Equals("xzj"))//新中际保险
             {
                 return getBdDataForXZJ(type);
             }
            // Reached for any code not listed above.
            return string.Empty;
        }

        /// <summary>
        /// 新中际
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXZJ(Constant.DataFlags type)
        {
            // Exceptions from either fetch are swallowed and reported as "", the same as "no
            // data".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))//数据
            {
                string strResult = string.Empty;
                try
                {
                    // Uses only the two policy numbers. The application number is not sent.
                    strResult = BaoDanGetterZJ.getDetaXZJilInfo(syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }
            else if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))//html
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterZJ.getDateXZJInfo(syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }
            return "";
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新中银
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForXZY(Constant.DataFlags type, string url)
        {
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))//数据
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    // The host comes from the page URL, so an empty url yields an empty host
                    // passed to the getter.
                    strResult = Company.BaoDanGetterXZY.GetDataInfo(compUrl,toubaodanNo , syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }
            else if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))//html
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = Company.BaoDanGetterXZY.GetHtmlInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }
            return "";
        }
#endif
        
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 中保同飞易邮
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForZBTFYX(Constant.DataFlags type, string url)
        {
            // For this code, HTML uses all three numbers while data sends only the application
            // number.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))//html
            {
                string strResult = string.Empty;
                try
                {
                     string compUrl = getCurCompanyHostAddr(url);
                     strResult = Company.BaoDanGetterZBTFYX.GetHtmlInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))//数据
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = Company.BaoDanGetterZBTFYX.GetYewuData(compUrl, toubaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }

            return string.Empty;
        }
#endif
        /// <summary>
        /// 安心财险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForAXCX(Constant.DataFlags type, string url, Param param)
        {
            // For DATA this calls GetHtmlInfo. HTML requests return "".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {

                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterAXCX.GetHtmlInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }
            return "";
        }
        
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 太平
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForTP(Constant.DataFlags type, HTMLDocument doc)
        {
            // Unlike most handlers, a failure here shows a message box and returns the exception
            // message. Callers receive error text in place of data. A null doc also lands here,
            // because doc.url is read inside the try.
            try
            {
                if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
                {
                    return BaoDanGetterTP.GetHtmlInfo(getCurCompanyHostAddr(doc.url),toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                else
                {
                    return BaoDanGetterTP.GetDate(getCurCompanyHostAddr(doc.url),toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return ex.Message;
            }
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新太平
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXTP(Constant.DataFlags type, HTMLDocument doc)
        {
            // Errors are shown in a message box and the message is returned as the result.
            try
            {
                if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
                {
                    // Passes an empty host. The host is not taken from the page.
                    return BaoDanGetterTP.getDataForXTP("", toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                else
                {
                    return BaoDanGetterTP.getDateForXTP("", toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return ex.Message;
            }
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 工商
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForGSC(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // No try/catch here. Exceptions, including a NullReferenceException from a null doc,
            // propagate to the caller of getBaodanWebData.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterGSC.getBaoDanHtml4GSC(getCurCompanyHostAddr(doc.url),toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }

            return string.Empty;
        }
        /// <summary>
        /// 新工商
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXGSC(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // Data only. Passes an empty host, so doc may be null.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterGSC.getBaoDanHtmlXGSC("",toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
        /// <summary>
        /// 新中保财
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXBBW(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // Data only, with an empty host. Exceptions propagate.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterBBW.getBaoDanDetailForXBBW("",toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
       /// <summary>
        ///NEWXGSC
       /// </summary>
       /// <param name="type"></param>
       /// <param name="doc"></param>
       /// <returns></returns>
        private static string getBdDataForNewXGSC(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // Data only, with an empty host. Exceptions propagate.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterGSC.getBaoDanHtmlNewXGSC("",toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
        /// <summary>
        /// 都邦
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForDD(Constant.DataFlags type, HTMLDocument doc)
        {
            // HTML only. The application number is not sent. A null doc or a getter failure throws
            // to the caller.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterDD.getDetailInfo(getCurCompanyHostAddr(doc.url),syxbaodanNo,jqxbaodanNo);
            }
            return string.Empty;
        }
        /// <summary>
        /// 新都邦
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXDD(Constant.DataFlags type, HTMLDocument doc)
        {
            // Data only, with policy numbers alone. Exceptions propagate.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterXDD.getDetailInfo( syxbaodanNo, jqxbaodanNo);
            }

            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新都邦新系统
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForNEWDD(Constant.DataFlags type, HTMLDocument doc)
        {
            // DATA sends the two policy numbers. Every other flag uses the three-number overload,
            // which includes the application number.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterNEWDD.getDetailInfo(syxbaodanNo, jqxbaodanNo);
            }
            else
            {
                return BaoDanGetterNEWDD.getDetailInfo(toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
        }
#endif


#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 阳光
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForYD(Constant.DataFlags type, HTMLDocument doc)
        {
            // HTML only. It needs a non-null doc for the host, and exceptions propagate.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterYD.getBaoDanHtml4YD(getCurCompanyHostAddr(doc.url), toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
        /// <summary>
        /// 新阳光
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXYD(Constant.DataFlags type, HTMLDocument doc)
        {
            // DATA calls the overload with an empty host and the three numbers. HTML calls the
            // parameterless overload, so the current numbers are not passed to it.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterYD.getBaoDanHtml4XYD("",toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            else if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterYD.getBaoDanHtml4XYD();
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 华泰
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForHT(Constant.DataFlags type, HTMLDocument doc)
        {
            // Reads the HTML out of the loaded page's frames instead of making a request, so the
            // numbers are not used.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return PageHtmlGetter.GetHtmlFromFrames(doc);
            }
            return string.Empty;
        }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新华泰
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXHT(Constant.DataFlags type, HTMLDocument doc)
        {
            // HTML only. The host is taken from doc.url, so doc must be non-null.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterXHT.getBaoDanHtml4XHT(getCurCompanyHostAddr(doc.url),toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
#endif
        /// <summary>
        /// 中银
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForZY(Constant.DataFlags type, HTMLDocument doc)
        {
            // HTML only. It does not need doc or a host, and any failure returns "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterZY.getDetailInfo(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception)
                {
                    strResult = "";
                }
                return strResult;
            }

            return string.Empty;
        }

        /// <summary>
        /// 中际
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForZJ(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // Every non-HTML flag goes to getDateInfo. Both branches read doc.url, and exceptions
            // propagate.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterZJ.getDetailInfo(getCurCompanyHostAddr(doc.url), toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            else
            {
                 return BaoDanGetterZJ.getDateInfo(getCurCompanyHostAddr(doc.url), toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
        }

        /// <summary>
        /// 锦泰
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForJT(Constant.DataFlags type)
        {
            // HTML and DATA each swallow errors to "", writing only the stack trace to the
            // console.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterJT.getBaoDanHtml4JT(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterJT.getHBdata(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            
            return string.Empty;
        }
        /// <summary>
        /// 安盛天平
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForASTP(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // HTML sends all three numbers. DATA sends only the application number. Both need a
            // non-null doc.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult =string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(doc.url);
                    strResult = BaoDanGetterASTP.getDetailInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(doc.url);
                    strResult = BaoDanGetterASTP.getData(compUrl, toubaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 平安
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForPA_Old(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // Takes the HTML from the loaded document. It is not reached from the dispatcher,
            // which uses getBdDataForPA.
            try
            {
                if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
                {
                    return PageHtmlGetter.GetHtmlForPA(doc);
                }
            }
            catch (Exception ex)
            {
                string res = "请求异常:" + ex.Message;
                return res;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// HTML only. A failure returns a string starting with "请求异常:" followed by the exception
        /// message, not "".
        /// </summary>
        private static string getBdDataForPA(Constant.DataFlags type, string url, HTMLDocument doc, Param param)
        {
            try
            {
                if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    // Waits a randomly chosen 4000, 5000, 6000 or 7000 ms before the request.
                    // Next(0, 4) returns 0 to 3, matching the four array slots. The calling thread
                    // is blocked for that time.
                    int[] aaa = new int[]{ 4000,5000,6000,7000};
                    Random ran = new Random();
                    int xx = ran.Next(0, 4);
                    System.Threading.Thread.Sleep(aaa[xx]);
                    // Sends only the two policy numbers plus the host, not the application number.
                    return BaoDanGetterPA.getBaoDanHtml(syxbaodanNo,jqxbaodanNo,compUrl);
                }
            }
            catch (Exception ex)
            {
                string res = "请求异常:" + ex.Message;
                return res;
            }
            return string.Empty;
        }
        /// <summary>
        /// 大家
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForDJ(Constant.DataFlags type, string url )
        {
            try
            {
                // DATA only. It uses hostUrl from MyApplication and the getter class also used for
                // "ab". The url argument is not used.
                if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
                {
                    return BaoDanGetterAB.getBaoDanData(hostUrl,toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
            }
            catch (Exception ex)
            {
                string res = "请求异常:" + ex.Message;
                return res;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 众保同飞
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForZBTF(Constant.DataFlags type, string url, Param param)
        {
            // HTML is not supported for this code and returns "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return string.Empty;
              
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = null;
                    // CurInsCompInfo is non-null here, because the dispatcher only reaches this
                    // handler after reading ClientCode from it. A null CompUrl would throw and be
                    // reported as "".
                    string url2 = MyApplication.CurInsCompInfo.CompUrl;
                    string host = "";
                    if (url2.StartsWith("http"))
                    {
                        Uri myUri = new Uri(url2);
                        host = myUri.Host;
                    }
                    else
                    {
                        host = url2;
                    }
                    compUrl = getCurCompanyHostAddr(url);
                    // The address passed on is the configured host with port 8000, for example
                    // "a.b:8000". The page URL does not decide it.
                    compUrl = host + ":8000";
                strResult = BaoDanGetterZBTF.getBaoDanDetail4ZBTF( compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 新中保同飞
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForZBWW(Constant.DataFlags type, string url)
        {
            // HTML only, sending just the application number. A failure returns "请求异常:" plus the
            // message.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZBWW.GetHtml4RBWW(compUrl, toubaodanNo);
                
                }
                catch (Exception ex)
                {
                    string res = "请求异常:" + ex.Message;
                    return res;
                }
                return strResult;
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 平安
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForYA(Constant.DataFlags type, string url, Param param)
        {
            // Both types send only the application number, and both turn failures into "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterYA.getBaoDanHtml4YA_NEW(compUrl, toubaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterYA.getBaoDanData4YA_NEW(compUrl, toubaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            else
            {
                return string.Empty;
            }
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 华安
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXHA(Constant.DataFlags type, HTMLDocument doc)
        {
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    // The result is the HTML followed directly by the data string. If either call
                    // throws, the whole result is "".
                    strResult =  BaoDanGetterXHA.getBaoDanHtml(toubaodanNo, syxbaodanNo, jqxbaodanNo) + BaoDanGetterXHA.getDate(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 华安
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForHA(Constant.DataFlags type, string url)
        {
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterHA.getBaoDanHtml(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {

                    // Only the HTML path logs the failure to the log file. The data path drops it
                    // silently.
                    LogClass.WriteLogFile(ex.Message,"华安html异常");
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterHA.getBaoDanDetail(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 华安b2b新报价
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForHAB2B(Constant.DataFlags type, HTMLDocument doc)
        {
            // DATA only, needing no host or doc.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterHAB2B.getBaoDanData(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
        /// <summary>
        /// 渝财
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForYC(Constant.DataFlags type, string url, Param param)
        {
            // HTML and DATA use the same host and numbers, and each returns "" on failure.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterYC.getBaoDanHtml4YC(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }

#if MISSING_GETTERS // BaoDanGetterYC.getBaoDanDetail4YC is found nowhere in the first commit (README)
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterYC.getBaoDanDetail4YC(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }
#endif
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 中华联合
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForZHLH(Constant.DataFlags type, string url, Param param)
        {
            // Same pattern as above: both types are supported, and errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZHLH.getBaoDanHtml(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }

            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZHLH.getBaoDanDetail(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 天平
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForTPY(Constant.DataFlags type, HTMLDocument doc)
        {
            // Reads the HTML from the loaded document for tpy pages not matched by the URL check
            // in the dispatcher. A null doc throws.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return PageHtmlGetter.GetHtmlForTPY(doc);
            }
            return string.Empty;
        }
        /// <summary>
        /// 天平
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForTPY2(Constant.DataFlags type, string url, Param param)
        {
            // DATA only. Failures return "请求异常:" plus the message.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterTPY.getBaoDanDetail4TPY(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    string res = "请求异常:" + ex.Message;
                    return res;
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 美亚
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForMA(Constant.DataFlags type, string url)
        {
            // Starts as "", so a non-DATA type and a failed request both return empty.
            string strResult = string.Empty;
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterMA.getDetailInfo_New(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
            }
            return strResult;
        }

        /// <summary>
        /// 阳光保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForYG(Constant.DataFlags type, HTMLDocument doc)
        {
            // HTML only. Needs a non-null doc, and exceptions propagate.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return BaoDanGetterYG.getDetailInfo(getCurCompanyHostAddr(doc.url), toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
        /// <summary>
        /// 新阳光保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForXYG(Constant.DataFlags type, HTMLDocument doc)
        {
            // DATA only. Needs a non-null doc, and exceptions propagate.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                return BaoDanGetterYG.getXygDetaInfo(getCurCompanyHostAddr(doc.url), toubaodanNo, syxbaodanNo, jqxbaodanNo);
            }
            return string.Empty;
        }
        /// <summary>
        /// 鑫都保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXD(Constant.DataFlags type, string url, Param param)
        {
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterXD.getBaoDanHtml4XD(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                    // A result starting with "录入错误" is shown to the user in full, and then only
                    // that fixed prefix is returned, so the detail is kept out of the result. A
                    // null result would throw here and come back as "".
                    if (strResult.StartsWith("录入错误"))
                    {
                        MessageBox.Show(strResult);
                        return "录入错误";
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
        /// <summary>
        /// 新鑫都保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXXD(Constant.DataFlags type, string url, Param param)
        {
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = "";
                    // An empty url skips host extraction and sends an empty host, so this handler
                    // also runs without a page.
                    if (!string.IsNullOrEmpty(url))
                    {
                        compUrl = getCurCompanyHostAddr(url);
                    }
                    strResult = BaoDanGetterXD.getBaoDanHtml4XXD(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                    // Same input-error handling as the HTML variant: the full text is shown and
                    // only the prefix is returned.
                    if (strResult.StartsWith("录入错误"))
                    {
                        MessageBox.Show(strResult);
                        return "录入错误";
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 安邦
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForBH(Constant.DataFlags type, HTMLDocument doc ,Param param)
        {
            // HTML only. A null doc or a failed request returns "请求异常:" plus the message.
            try
            {
                if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
                {
                    string compUrl = getCurCompanyHostAddr(doc.url);
                    return BaoDanGetterBH.getBaoDanHtml4BH(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                
            }
            catch (Exception ex)
            {
                return "请求异常:" + ex.Message;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 天安
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForTS(Constant.DataFlags type, string url, Param param)
        {
            // DATA only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterTS.getBaoDanDetail4TS(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 安盟
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForAM(Constant.DataFlags type, HTMLDocument doc)
        {
            // Frame-based HTML from the loaded page, the same as the "ht" handler.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return PageHtmlGetter.GetHtmlFromFrames(doc);
            }
            return string.Empty;
        }

        /// <summary>
        /// 乐爆
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForLB(Constant.DataFlags type, HTMLDocument doc)
        {
            // The dispatcher routes "lb" to getBdDataForLB_New, not to this method.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                return PageHtmlGetter.GetHtmlFromFrames(doc);
            }
            return string.Empty;
        }
        private static string getBdDataForLB_New(Constant.DataFlags type, Param param)
        {
            // HTML is accepted but yields "". Only DATA fetches anything.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterLB.getBaoDanDetail4LB( toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    // On failure the exception message itself is returned as the result.
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 华海
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForHH(Constant.DataFlags type, string url, Param param)
        {
            // Both types use the host from the page URL. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHH.getBaoDanHtml4HH(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHH.getBaoDanDetail4HH(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 新华海
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForXHH(Constant.DataFlags type, string url, Param param)
        {
            // DATA only, without a host.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterXHH.getBaoDanDetail4XHH(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 长安
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForCA(Constant.DataFlags type, string url, Param param)
        {
            // HTML and DATA are both supported. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterCA.getBaoDanHtml4CA(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterCA.getBaoDanDetail4CA(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 安华
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForAH(Constant.DataFlags type, HTMLDocument doc)
        {
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                // Returns the current page body as shown, with no request. It needs a non-null doc
                // and body, and exceptions propagate.
                return doc.body.innerHTML;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 长堂
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForCT(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterCT.getBaoDanHtml4CT(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 富德财险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForFDCX(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterFDCX.getBaoDanHtml4FDCX(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 大成财险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForDB(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterDB.getBaoDanHtml4DB(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 泰安
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForTA(Constant.DataFlags type, string url, Param param)
        {
            // HTML only. Only the new variant below passes bigproposalno.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterTA.getBaoDanHtml4TA(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新泰安
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForXTA(Constant.DataFlags type, string url, Param param)
        {
            // DATA only, and also sends bigproposalno taken from MyApplication.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterTA.getBaoDanHtmlXTA(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo, bigproposalno);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 紫金(原:中煤)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForZC(Constant.DataFlags type, string url, Param param)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZC.getBaoDanHtml4ZC(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 紫金(原:中煤)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForXZC(Constant.DataFlags type, string url, Param param)
        {
            // DATA only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZC.getBaoDanHtmlXZC(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 东海保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static string getBdDataForDH(Constant.DataFlags type, HTMLDocument doc, Param param)
        {
            // HTML only. Reads doc.url and doc.frames inside the try, so a null doc is caught and
            // rethrown.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(doc.url);
                    // A page with fewer than two frames uses the _New getter. Two or more frames
                    // use the older one.
                    if (doc.frames.length < 2)
                    {
                        strResult = BaoDanGetterDH.getBaoDanHtml4DH_New(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                    }
                    else
                    {
                        strResult = BaoDanGetterDH.getBaoDanHtml4DH(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = ex.Message;
                    // Unlike most handlers, the error is rethrown as a new Exception carrying only
                    // the message. The caller must handle it, and the original type and stack are
                    // not kept.
                    throw new Exception(ex.Message);
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 国泰保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForGT(Constant.DataFlags type, string url)
        {
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterGT.getBaoDanDetail4GT(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                    // These two markers prompt the user to set the login in the back end. The
                    // server text is still returned unchanged, so the caller receives it as the
                    // result.
                    if (strResult.Contains("非法用户") || strResult.Contains("该用户没有登陆"))
                    {
                        MessageBox.Show("需要在后台设置国泰的登录用户和密码", "提示");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 国寿财险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForGY(Constant.DataFlags type, string url)
        {
            // Every non-HTML flag is treated as a data request.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterGY.getBaoDanHtml4GY(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            else
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterGY.getBaoDanDetail4GY(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
        }

        /// <summary>
        /// 中美
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForZM(Constant.DataFlags type, string url)
        {
            // DATA only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZM.getBaoDanDetail4ZM(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 安诚保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForAC(Constant.DataFlags type, string url, Param param)
        {
            // HTML and DATA both go through the same host. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterAC.getBaoDanHtml4AC(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterAC.getBaoDanDetail4AC(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 安邦保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForAB(Constant.DataFlags type, string url)
        {
            // DATA only, using the host from the page URL.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterAB.getBaoDanDetail4AB(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 长江保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForCJ(Constant.DataFlags type, string url, Param param)
        {
            // DATA only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterCJ.getBaoDanDetail4CJ(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 中路保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForZL(Constant.DataFlags type, string url, Param param)
        {
            // Both types are supported. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZL.getBaoDanHtml4ZL(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZL.getBaoDanDetail4ZL(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 中联保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForZF(Constant.DataFlags type, string url)
        {
            // HTML only. The getter receives only the three numbers, not a host.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZF.getBaoDanHtml4ZF(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

        /// <summary>
        /// 华泰保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForHN(Constant.DataFlags type, string url)
        {
            // Both types are supported. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHN.getBaoDanHtml4HN(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHN.getBaoDanDetail4HN(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 中石
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForZS(Constant.DataFlags type, string url)
        {
            // Both types are supported. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZS.getBaoDanHtml4ZS(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterZS.getBaoDanDetail4ZS(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
        /// <summary>
        /// 新中华联合
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXZHLH(Constant.DataFlags type, string url, Param param)
        {
            // HTML only.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = "";
                    // Without a page URL, a fixed host and port from the code is used, so this
                    // handler can run with no document.
                    if (url != null && url!="")
                    {
                        compUrl = getCurCompanyHostAddr(url);
                    }
                    else
                    {
                        compUrl = "jscd.cic.cn:8897";
                    }
                    strResult = BaoDanGetterXZHLH.getBaoDanHtml4XZHLH(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新安
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXA(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterXA.getBaoDanHtml4XA(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 华兴保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForHX(Constant.DataFlags type, string url, Param param)
        {
            // HTML only.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    // Repeats the param override from the dispatcher with the same rule ("0" fills
                    // only syxbaodanNo, "1" fills only jqxbaodanNo). The static fields it changes
                    // stay changed after this call.
                    if (param != null)
                    {
                        toubaodanNo = param.ToubaodanNo;
                        syxbaodanNo = param.InsuranceType == "0" ? param.BaodanNo : "";
                        jqxbaodanNo = param.InsuranceType == "1" ? param.BaodanNo : "";
                    }
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHX.getBaoDanHtml4HX(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
        /// <summary>
        /// 新华泰
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXHNCX(Constant.DataFlags type)
        {
            // HTML yields "". Only DATA fetches, and on failure the exception message is returned.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))//保单数据
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterXHNCX.getBaoDanDetail4XHNCX(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch(Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#endif
        
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 中保保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForBBW(Constant.DataFlags type, string url)
        {
            // DATA only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))//保单数据
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterBBW.getBaoDanDetail4BBW(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 粤安
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForFB(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterFB.getHtmlInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新粤安
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForXFB(Constant.DataFlags type, string url)
        {
            // HTML only, through the getXHtmlInfo variant of the same getter class.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterFB.getXHtmlInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 史带保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForSX(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterSX.getHtmlInfo(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 华农保险合并信保
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForHB(Constant.DataFlags type, string url)
        {
            // HTML uses getBaoDanHtml4HB. Every other flag uses getBaoDanHtmHBZXB.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHB.getBaoDanHtml4HB(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            else
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHB.getBaoDanHtmHBZXB(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
        }
#endif

#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新华农保险
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string getBdDataForXHB(Constant.DataFlags type, string url)
        {
            // HTML only. Errors become "".
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterHB.getBaoDanHtml4XHB(compUrl, toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                    strResult = "";
                }
                return strResult;
            }
            return string.Empty;
        }
#endif

        /// <summary>
        /// 中煤兴隆
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXZM(Constant.DataFlags type)
        {
            // HTML yields "". DATA returns the exception message on failure.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterXZM.getBaoDanDetail4XZM( toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 经代安华
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForAHNY(Constant.DataFlags type, string url)
        {
            // HTML only. Sends the policy numbers without the application number, and returns the
            // exception message on failure.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    string compUrl = getCurCompanyHostAddr(url);
                    strResult = BaoDanGetterAHNY.getBaoDanDetail4AHNY(compUrl, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#endif
        
        
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 安邦委员会昆明支公司
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForBHWY(Constant.DataFlags type, string url)
        {
            // HTML yields "". DATA needs no host and returns the exception message on failure.
            if (Constant.DataFlags.DATA_TYPE_HTML.Equals(type))
            {
            }
            else if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterBHWY.getBaoDanHtml(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#endif
        /// <summary>
        /// 中意
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForZYY(Constant.DataFlags type, string url)
        {
            // DATA only. Here url holds hostUrl passed in by the dispatcher, and it is passed last
            // to the getter.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterZYI.getBaoDanHtml( toubaodanNo, syxbaodanNo, jqxbaodanNo,url);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#if MISSING_GETTERS // getter classes found nowhere in the first commit (README)
        /// <summary>
        /// 新中路
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForXZL(Constant.DataFlags type, string url)
        {
            // DATA only, without a host. The exception message is returned on failure.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterXZL.getBaoDanHtml4XZL(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
        /// <summary>
        /// 前海保险
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getBdDataForQHBX(Constant.DataFlags type, string url)
        {
            // DATA only, without a host. The exception message is returned on failure.
            if (Constant.DataFlags.DATA_TYPE_DATA.Equals(type))
            {
                string strResult = string.Empty;
                try
                {
                    strResult = BaoDanGetterQHBX.getBaoDanHtml4QHBX(toubaodanNo, syxbaodanNo, jqxbaodanNo);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
                return strResult;
            }
            return string.Empty;
        }
#endif


        /// <summary>
        /// 获取当前保险公司的HOST地址
        /// </summary>
        /// <returns></returns>
        public static string getCurCompanyHostAddr(string url)
        {
            string hostAddr = "";
            if (string.IsNullOrEmpty(url))
            {
                return hostAddr;
            }
            int index = url.IndexOf("//");
            // Turning "//" into "--" keeps the string the same length, so index still points at
            // the same place. It also makes the next IndexOf("/") find the first slash after the
            // host rather than one inside the scheme.
            url = url.Replace("//", "--");
            int pos = url.IndexOf("/");
            if (pos < 0)
            {
                hostAddr = url.Substring(index + 2);
            }
            else
            {
                hostAddr = url.Substring(index + 2, pos - index - 2);
            }
            return hostAddr;
        }

        /// <summary>
        /// Explicit numbers supplied by the caller. A non-null instance overrides the MyApplication
        /// application number and routes BaodanNo by InsuranceType ("0" or "1").
        /// </summary>
        public class Param
        {
            public string BaodanNo { get; set; }
            public string ToubaodanNo { get; set; }
            public string InsuranceType { get; set; }
        }
        public BaoDanGetter()
        {
        }


        /// <summary>
        /// These per-call numbers are static and shared by every handler. getBaodanWebData
        /// overwrites them at the start of each call, and the handlers read them afterwards. Two
        /// calls running at once would therefore see each other's values.
        /// </summary>
        private static string toubaodanNo = "";
        private static string syxbaodanNo = "";
        private static string jqxbaodanNo = "";

        /// <summary>
        /// Only filled from MyApplication.curBigProposalNo. Param never overrides it, and only the
        /// xta handler reads it.
        /// </summary>
        private static string bigproposalno = "";
    }
}
