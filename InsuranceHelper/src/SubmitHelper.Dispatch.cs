using mshtml;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        /// <summary>
        /// Runs on each loaded page: the current insurer's helpers add their upload buttons and
        /// print hooks. Each helper checks for itself that the page is one of its pages.
        /// </summary>
        public static void OnDocumentComplete(HTMLDocument doc)
        {
            if (doc == null || MyApplication.CurInsCompInfo == null)
            {
                return;
            }
            switch (MyApplication.CurInsCompInfo.ClientCode)
            {
                case "zbtf": AddButtonForRB(doc); break;
                case "xzbtf": AddButtonForRBWW(doc); break;
                case "jt": AddButtonForJT(doc); break;
                case "yc": AddButtonForYC(doc); break;
                case "ha": AddButtonForHA(doc); break;
                case "xha": AddButtonForXHA(doc); break;
                case "tp": AddButtonForTP(doc); AddButtonForTP2(doc); break;
                case "zhlh": AddButtonForZH(doc); break;
                case "astp": AddButtonForASTP(doc); break;
                case "hh": AddButtonForHH(doc); break;
                case "ca": AddButtonForCA(doc); break;
                case "zc": AddButtonForZC(doc); break;
                case "xzc": AddButtonForXZC(doc); break;
                case "ma": AddButtonForMA(doc); break;
                case "yd": AddButtonForYD(doc); break;
                case "tpy": AddButtonForTPY(doc); break;
                case "ac": AddButtonForAC(doc); break;
                case "ab": AddButtonForAB(doc); break;
                case "ya": AddButtonForYA(doc); break;
                case "pa": case "lpa": AddButtonForPA(doc); break;
                case "xd": AddButtonForXD(doc); break;
                case "zy": AddButtonForZY(doc); break;
                case "yg": AddButtonForYG(doc); break;
                case "dh": AddButtonForDH(doc); break;
                case "zj": AddButtonForZJ(doc); break;
                case "cj": AddButtonForCJ(doc); break;
                case "zf": AddButtonForZF(doc); break;
                case "hncx": AddButtonForHN(doc); break;
                case "zlcx": AddButtonForZL(doc); break;
                case "bh": AddButtonForBH(doc); break;
                case "lb": AddButtonForLB(doc); break;
                case "fdcx": AddButtonForFD(doc); break;
                case "zscx": AddButtonForZS(doc); break;
                case "xzhlh": AddButtonForXZHLH(doc); printForXZHLH(doc); break;
                case "dd": AddButtonForDD(doc); break;
                case "xa": AddButtonForXA(doc); break;
                case "hxbx": AddButtonForHX(doc); break;
                case "bbw": AddButtonForBBW(doc); break;
                case "ta": AddButtonForTA(doc); printForTA(doc); break;
                case "xht": AddButtonForXHT(doc); break;
                case "ct": AddButtonForCT(doc); printForCT(doc); break;
                case "fb": AddButtonForFB(doc); break;
                case "db": printForDB(doc); break;
                case "sxbx": AddButtonForSX(doc); break;
                case "gsc": printForGSC(doc); break;
                case "hb": AddButtonForHB(doc); break;
                case "xhb": AddButtonForXHB(doc); break;
                case "axcx": AddButtonForAXCX(doc); break;
                case "xah": AddButtonForXAHNY(doc); break;
            }
        }
    }
}
