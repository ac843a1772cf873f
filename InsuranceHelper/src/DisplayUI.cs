/*
 * Works out, from an insurance company's client code, which input fields and number label the UI
 * shows, and keeps the result in the shared static DisplayUIItem. The two OnProcessCompanyUI
 * overloads call OnProcessCompanyUI_ and store what it returns, so callers read DisplayUIItem
 * after calling one of them, and the last call wins. OnProcessCompanyUI_ takes the code from
 * MyApplication.CurInsCompInfo when none is passed and copies three customization flags. A switch
 * then sets the three input flags through onUpdateInputUI, plus per-code extras such as
 * HasGongBaoSubmit, ShowTax and the number label. Codes not listed fall to the default branch,
 * which hides all three inputs.
 */
using System;
using System.Windows.Forms;
namespace InsuranceHelper {
   public class DisplayUI {
        /// <summary>
        /// Shared by every caller and overwritten on each OnProcessCompanyUI call; it holds null
        /// after a call in which no client code could be resolved.
        /// </summary>
        public static DisplayItem DisplayUIItem;
       public static void OnProcessCompanyUI(mshtml.HTMLDocument doc) {
           // The new instance is replaced at once by the helper's return value, so DisplayUIItem
           // ends up null whenever OnProcessCompanyUI_ returns null.
           DisplayUIItem = new DisplayItem();
           DisplayUIItem = OnProcessCompanyUI_(doc);
       }
       /// <summary>
       /// Without a document, doc stays null inside the helper, and for "tpy" that selects the
       /// quote-number layout.
       /// </summary>
       public static void OnProcessCompanyUI() {
           DisplayUIItem = new DisplayItem();
           DisplayUIItem = OnProcessCompanyUI_();
       }

       /// <summary>
       /// Both parameters are optional; a non-null code skips the lookup of the current company,
       /// and doc is only read by the "tpy" case.
       /// </summary>
       public static DisplayItem OnProcessCompanyUI_(mshtml.HTMLDocument doc = null, string code =null) {
           // The lookup and empty check run only when no code is given; an explicit empty string
           // skips them and lands in the default branch.
           if (code == null) {
               if (MyApplication.CurInsCompInfo != null) {
                   code = MyApplication.CurInsCompInfo.ClientCode;
               }
               // Returns null before any DisplayItem is built when there is no current company
               // info or its ClientCode is null or empty.
               if (code == null || code.Length <= 0) { return null;}
           }
           DisplayItem di = new DisplayItem();
           // Default number label; the "yc", "tpy" and "gy" cases replace it, and "tp" and the
           // default branch set the same text again.
           di.TouBaoDanName = "投保单号：";
           
           // These three display options come from customization settings rather than the client
           // code, and no case below changes them.
           di.ShowDaliyJs = MyApplication.CustomizeInfo.ShowJs;
           di.ShowAddman =  MyApplication.CustomizeInfo.ShowAddman;
           di.ShowCreateDate = MyApplication.CustomizeInfo.ShowCreateDate;
           // Each case calls onUpdateInputUI with (TouBaoDanNo input, BanDanNo input, business
           // date) and may then add extras; for example "xdd" passes (false, true, true) and
           // enables HasGongBaoSubmit, so only the BanDan number and business date inputs show.
           switch (code) {
               case "zbtf":
                   onUpdateInputUI(true, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "xzbtf":
                   onUpdateInputUI(true, false, false, di);
                   break;
               case "gsc":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "ht":
                   onUpdateInputUI(false, false, false, di);
                   break;
               case "xht":
                   // "xht" passes false for the business date and turns it on right afterwards;
                   // that assignment must stay after the helper call, because the call would
                   // otherwise reset it to false.
                   onUpdateInputUI(false, true, false, di);
                   di.ShowTax = true;               //显示契税
                   di.ShowBusiDate = true;          //显示起保时间  
                   break;
               case "yd":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "ya":
                   onUpdateInputUI(true, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "dd":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "xdd":
                   onUpdateInputUI(false, true, true, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "zy":
                   onUpdateInputUI(false, false, false, di);
                   break;
               case "zj":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;

               case "zhlh":
                   onUpdateInputUI(true, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "xzhlh":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;

               case "yc":
                   onUpdateInputUI(true, true, false, di);
                   // "yc" uses its own label text for the number field in place of the default set
                   // above.
                   di.TouBaoDanName = "申请单号：";
                   di.HasGongBaoSubmit = true;
                   break;
               case "jt":
                   onUpdateInputUI(true, true, false, di);
                   break;
               
                case "ha":
                    bool isUseJs1 = false;
                    // Only when the customization company code equals "07101" does "ha" also show
                    // the business date input; "ma" and "bh" below apply the same check.
                    if (MyApplication.CustomizeInfo.CompCode == "07101") {
                        isUseJs1 = true;
                    }
                    onUpdateInputUI(true, true, isUseJs1, di);
                   break;
               case "xha":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "astp":
                   onUpdateInputUI(true, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "tp":
                   onUpdateInputUI(true, false, false, di);
                   di.TouBaoDanName = "投保单号：";
                   break;
               case "pa":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "lpa":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "tpy":
                   onUpdateInputUI(false, false, false, di);
                   di.HasGongBaoSubmit = true;
                   // The first call hides everything, and this second call overrides it when there
                   // is no document or the page URL contains issue.cpic.com.cn, switching on both
                   // number inputs and the quote-number label; the parameterless overload
                   // therefore always gets this layout for "tpy".
                   if (doc == null || doc.url.Contains("issue.cpic.com.cn")) {
                       onUpdateInputUI(true, true, false, di);
                       di.TouBaoDanName = "报价单号：";
                       di.HasGongBaoSubmit = true;
                   }
                   break;
               case "hndd":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "ma":
                   bool isUseJs = false;
                    // Same "07101" check as in the "ha" case, here deciding whether "ma" shows the
                    // business date input.
                    if (MyApplication.CustomizeInfo.CompCode == "07101") {
                        isUseJs = true;
                    }
                   onUpdateInputUI(false, true, isUseJs, di);
                   break;
               case "yg":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "xd":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "bh":
                    bool isUseJs2 = false;
                    // For "bh" the "07101" check likewise decides the business date input, while
                    // the submit option is enabled whatever the company code.
                    if (MyApplication.CustomizeInfo.CompCode == "07101") {
                        isUseJs2 = true;
                    }
                    onUpdateInputUI(false, true, isUseJs2, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "ts":
                   onUpdateInputUI(true, false, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "am":
                   onUpdateInputUI(false, false, false, di);
                   break;
               case "xa":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "lb":
                   onUpdateInputUI(false, true, true, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "hh":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "ca":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "ct":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "fdcx":
                   onUpdateInputUI(false, true, true, di);
                   break;
               case "db": 
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "ta": 
                   onUpdateInputUI(false, true, false,di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "zc":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "dh": 
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "gt": 
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "gy":
                   onUpdateInputUI(true, true, false, di);
                   // "gy" shows both number inputs and replaces the label with its own text.
                   di.TouBaoDanName = "试算单号：";
                   break;
               case "zm":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "ac":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "ab":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "zlcx":
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
               case "cj": 
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "zf":
                   onUpdateInputUI(true, true, false, di);
                   break;
               case "hncx":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "zscx":
                   onUpdateInputUI(false, true, false, di);
                   break;
               case "hxbx": 
                   onUpdateInputUI(false, true, false, di);
                   di.HasGongBaoSubmit = true;
                   break;
                case "xhncx": 
                   onUpdateInputUI(false, true, false, di);
                    di.HasGongBaoSubmit = true;
                   break;
                case "bbw": 
                   onUpdateInputUI(true, true, false, di);
                   break;
                case "fb": 
                   onUpdateInputUI(false, true, false, di);
                   break;
               // Any client code not listed above hides all three inputs, keeps the default label
               // and leaves HasGongBaoSubmit unset.
               default:
                   onUpdateInputUI(false, false, false, di);
                   di.TouBaoDanName = "投保单号：";
                   break;
           }
           return di;
       }
       /// <summary>
       /// Overwrites only these three visibility flags on the given item; later calls replace
       /// earlier values, which the "tpy" case relies on, and every other property of the item is
       /// left unchanged.
       /// </summary>
       private static void onUpdateInputUI(bool showTouBaoDanNo, bool showBanDanNo, bool showBusiDate, DisplayItem UI) {
           UI.ShowTouBaoDanNo = showTouBaoDanNo;
           UI.ShowBanDanNo = showBanDanNo;
           UI.ShowBusiDate = showBusiDate;
       }
    }
}
