using InsuranceHelper.Company;
using InsuranceHelper.Database;
using System;
using System.Collections.Generic;

namespace InsuranceHelper
{
    class BaoDanSelector
    {
        /// <summary>
        /// Dispatches the search to the handler for the current insurer's client code; without an
        /// insurer or a code the result is an empty list.
        /// </summary>
        public static List<SelectData> BaoDanSelect(string hostaddr, string man, string car, string PolicyNo, string Code, DateTime? datetime)
        {
            string code = "";
            if (MyApplication.CurInsCompInfo != null)
            {
                code = MyApplication.CurInsCompInfo.ClientCode;
            }
            if (code == null || code.Length <= 0)
            {
                return new List<SelectData>();
            }

            // Codes are matched exactly and case-sensitively; an unknown code returns an empty
            // list rather than throwing.
            switch (code)
            {
#if MISSING_GETTERS // getters whose insurer protocols are not in the code (README)
                case "gsc":
                    return BaoDanGetterGSC.GetPolicyNo(hostaddr, man, car, datetime);
                case "gscv":
                    return BaoDanGetterGSC.GetNewPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "xgsc":
                    return BaoDanGetterGSC.GetNewOutPolicyNo(hostaddr, man, car, PolicyNo, datetime);
#endif
                case "gy":
                    return BaoDanGetterGY.GetPolicyNo(hostaddr, man, car, datetime);
                case "lb":
                    return BaoDanGetterLB.GetPolicyNo(hostaddr, man, car, datetime);
                case "dh":
                    return BaoDanGetterDH.GetPolicyNo(hostaddr, man, car, datetime);
                case "zbtf":
                    return BaoDanGetterZBTF.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "tpy":
                    return BaoDanGetterTPY.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "hab2b":
                    // The argument order differs here: PolicyNo comes before car.
                    return BaoDanGetterHAB2B.GetPolicyNo(hostaddr, man, PolicyNo, car, datetime);
#if MISSING_GETTERS // getters whose insurer protocols are not in the code (README)
                case "ta":
                    // Only this handler receives Code.
                    return BaoDanGetterTA.GetPolicyNo(hostaddr, man, car, PolicyNo, Code, datetime);
                case "xta":
                    return BaoDanGetterTA.GetNewPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "pa":
                    return BaoDanGetterPA.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "tp":
                    return BaoDanGetterTP.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "xtp":
                    return BaoDanGetterTP.GetNewOutPolicyNo(hostaddr, man, car, PolicyNo, datetime);
#endif
                case "xxd":
                    return BaoDanGetterXD.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "xhh":
                    return BaoDanGetterXHH.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "xyg":
                    return BaoDanGetterYG.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "ya":
                    return BaoDanGetterYA.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
#if MISSING_GETTERS // getters whose insurer protocols are not in the code (README)
                case "xzhlh":
                    return BaoDanGetterXZHLH.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "newdd":
                    return BaoDanGetterNEWDD.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "dj":
                    // "dj" and "ab" share a class but call different methods.
                    return BaoDanGetterAB.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "xbbw":
                    return BaoDanGetterBBW.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "ab":
                    return BaoDanGetterAB.GetABPolicyNo(hostaddr, man, car, PolicyNo, datetime);
#endif
                case "ac":
                    return BaoDanGetterAC.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
#if MISSING_GETTERS // getters whose insurer protocols are not in the code (README)
                case "xht":
                    return BaoDanGetterXHT.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
#endif
                case "astp":
                    return BaoDanGetterASTP.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                case "zj":
                    return BaoDanGetterZJ.GetPolicyNo(hostaddr, man, car, PolicyNo, datetime);
                default:
                    return new List<SelectData>();
            }
        }
    }
}
