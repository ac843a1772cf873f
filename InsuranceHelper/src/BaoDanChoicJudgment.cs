/*
 * Decides whether a policy number fits the requested policy type for the insurer currently held in
 * MyApplication.CurInsCompInfo. BaoDanChoicJudg reads that object's ClientCode and hands either
 * baodanNo or toubaoNo, together with type, to one private check; several codes share one check.
 * Most checks cut a fixed slice out of the number, look for a marker in it, and return false when
 * the marker is present and type is "0", or when it is absent and type is "1". In that pattern any
 * other type value passes. The class keeps no state, so each result depends only on the arguments
 * and the current insurer.
 */
using System;
using System.Linq;

namespace InsuranceHelper
{
    class BaoDanChoicJudgment
    {
        /// <summary>
        /// 根据承保公司判定保单号是否同承保公司
        /// type 0:商业险保单 1:交强险保单
        /// </summary>
        public static bool BaoDanChoicJudg(string toubaoNo, string baodanNo, string type)
        {
            // With no insurer selected the number is rejected before any substring is taken, so
            // this path never throws on a short or odd number.
            if (MyApplication.CurInsCompInfo == null)
            {
                return false;
            }

            // A string switch matches exactly and case-sensitively; a code in different case, or a
            // null ClientCode, matches no case and reaches default, which accepts. A missing
            // insurer gives false, but an unknown code gives true.
            switch (MyApplication.CurInsCompInfo.ClientCode)
            {
                case "xfb":
                    return JudgmentXFB(baodanNo, type);
                // xxd and xd share one check, and other groups below do the same (ta/xta,
                // xha/ha/hab2b, gsc/xgsc/gscv, yg/xyg/ygqnb and more). Editing a shared check
                // changes the result for every code routed to it.
                case "xxd":
                    return JudgmentXXD(baodanNo, type);
                case "xd":
                    return JudgmentXXD(baodanNo, type);
                case "xzl":
                    return JudgmentXZL(baodanNo, type);
                case "xhh":
                    return JudgmentXHH(baodanNo, type);
                case "hh":
                    return JudgmentXHH(baodanNo, type);
                case "xzhlh":
                    return JudgmentXZHLH(baodanNo, type);
                case "db":
                    return JudgmentDB(baodanNo, type);
                case "astp":
                    return JudgmentASTP(baodanNo, type);
                case "ta":
                    return JudgmentTA(baodanNo, type);
                case "xta":
                    return JudgmentTA(baodanNo, type);
                case "bhwy":
                    return JudgmentBHWY(baodanNo, type);
                case "bh":
                    return JudgmentBH(baodanNo, type);
                case "xha":
                    return JudgmentXHA(baodanNo, type);
                case "tpy":
                    return JudgmentTPY(baodanNo, type);
                case "ha":
                    return JudgmentXHA(baodanNo, type);
                case "hab2b":
                    return JudgmentXHA(baodanNo, type);
                case "xzm":
                    return JudgmentXZM(baodanNo, type);
                case "ts":
                    // ts is judged on toubaoNo rather than baodanNo; tp, lb, xzy and zbtfyx below
                    // also pass toubaoNo, so for these codes the policy number itself is never
                    // read.
                    return JudgmentTS(toubaoNo, type);
                case "ya":
                    return JudgmentYA(baodanNo, type);
                case "zj":
                    return JudgmentZJ(baodanNo, type);
                case "ac":
                    return JudgmentAC(baodanNo, type);
                case "xa":
                    return JudgmentXA(baodanNo, type);
                case "dh":
                    return JudgmentDH(baodanNo, type);
                case "tp":
                    return JudgmentTP(toubaoNo, type);
                case "jt":
                    return JudgmentJT(baodanNo, type);
                case "gsc":
                    return JudgmentGSC(baodanNo, type);
                case "xgsc":
                    return JudgmentGSC(baodanNo, type);
                case "gscv":
                    return JudgmentGSC(baodanNo, type);
                case "ht":
                    return JudgmentHT(baodanNo, type);
                case "xht":
                    return JudgmentHT(baodanNo, type);
                case "yd":
                    return JudgmentYD(baodanNo, type);
                case "xyd":
                    return JudgmentYD(baodanNo, type);
                case "ma":
                    return JudgmentMA(baodanNo, type);
                case "yg":
                    return JudgmentYG(baodanNo, type);
                case "xyg":
                    return JudgmentYG(baodanNo, type);
                case "ygqnb":
                    return JudgmentYG(baodanNo, type);
                case "fdcx":
                    return JudgmentFDCX(baodanNo, type);
                case "yc":
                    return JudgmentYC(baodanNo, type);
                case "lb":
                    return JudgmentLB(toubaoNo, type);
                case "ct":
                    return JudgmentCT(baodanNo, type);
                case "fb":
                    return JudgmentFB(baodanNo, type);
                case "zy":
                    return JudgmentZY(baodanNo, type);
                case "xzy":
                    return JudgmentXZY(toubaoNo, type);
                case "ca":
                    return JudgmentCA(baodanNo, type);
                case "ab":
                    return JudgmentAB(baodanNo, type);
                case "dj":
                    return JudgmentAB(baodanNo, type);
                case "zc":
                    return JudgmentZC(baodanNo, type);
                case "xzc":
                    return JudgmentZC(baodanNo, type);
                case "cj":
                    return JudgmentCJ(baodanNo, type);
                case "zf":
                    return JudgmentZF(baodanNo, type);
                case "bbw":
                    return JudgmentBBW(baodanNo, type);
                case "hb":
                    return JudgmentHB(baodanNo, type);
                case "xhb":
                    return JudgmentHB(baodanNo, type);
                case "qhbx":
                    return JudgmentQHBX(baodanNo, type);
                case "zbtf":
                    return JudgmentZBTF(baodanNo, type);
                case "zbtfyx":
                    // zbtfyx reuses the zbtf check but feeds it toubaoNo, so the same slice and
                    // marker are applied to a different number.
                    return JudgmentZBTF(toubaoNo, type);
                case "xzj":
                    return JudgmentXZJ(baodanNo, type);
                case "newdd":
                    return JudgmentNEWDD(baodanNo, type);
                default:
                    {
                        // An unlisted code accepts every number without inspecting it; an insurer
                        // with no case here gets no checking at all.
                        return true;
                    }
            }
        }  

        /// <summary>
        /// Reads the four characters at indexes 1 to 4. Example: "A0507X" gives "0507", so type "0"
        /// returns false and type "1" returns true; "A0601X" gives "0601", so type "1" returns
        /// false. A number shorter than five characters makes Substring throw
        /// ArgumentOutOfRangeException, and a null baodanNo or type throws NullReferenceException,
        /// as in every check below.
        /// </summary>
        private static bool JudgmentXFB(string baodanNo, string type)
        {
            string code = baodanNo.Substring(1, 4);
            if (code.Equals("0507"))
            {
                // Only the exact string "0" is rejected here; "1" and any unexpected value such as
                // "2" or "" fall to the accepting branch.
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Mirror of the branch above: without the marker only the exact string "1" is
                // rejected.
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Reads indexes 9 to 12, so the number needs at least 13 characters or Substring throws.
        /// </summary>
        private static bool JudgmentXXD(string baodanNo, string type)
        {
            string code = baodanNo.Substring(9, 4);
            // The slice and the marker are both four characters long, so Contains here gives the
            // same answer as an exact comparison; the same holds in the other four-character
            // checks.
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Reads indexes 5 to 8 and needs at least 9 characters; the slice must equal "0300" to
        /// take the first branch.
        /// </summary>
        private static bool JudgmentXZL(string baodanNo, string type)
        {
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0300"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Reads indexes 11 to 14 and needs at least 15 characters; serves xhh and hh. JudgmentQHBX
        /// applies the same slice and marker.
        /// </summary>
        private static bool JudgmentXHH(string baodanNo, string type)
        {
            string code = baodanNo.Substring(11, 4);
            if (code.Contains("0300"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentXZHLH(string baodanNo, string type)
        {
            // A number longer than 22 characters skips the check and is accepted for either type;
            // only shorter numbers are sliced.
            if (baodanNo.Length > 22)
            {
                return true;
            }
            // Reads indexes 12 to 15, so a number with fewer than 16 characters still throws even
            // though it passed the length test above.
            string code = baodanNo.Substring(12, 4);
            // Two markers count. "0332" is tested with Contains and "0334" with Equals, which
            // agree on a four-character slice. Example: a slice of "0334" rejects type "0".
            if (code.Contains("0332") || code.Equals("0334"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Reads indexes 1 to 4 and compares them with "0590", the same slice, marker and branches
        /// as JudgmentZJ and JudgmentXZJ. Example: "B0590" rejects type "0"; "B0100" rejects type
        /// "1".
        /// </summary>
        private static bool JudgmentDB(string baodanNo, string type)
        {
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0590"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Uses a three-character slice at indexes 8 to 10 with a three-character marker, so the
        /// number needs at least 11 characters.
        /// </summary>
        private static bool JudgmentASTP(string baodanNo, string type)
        {
            string code = baodanNo.Substring(8, 3);
            if (code.Contains("105"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentTA(string baodanNo, string type)
        {
            string code = baodanNo.Substring(7, 4);
            // Either marker at indexes 7 to 10 selects the branch that rejects type "0". This
            // check serves both ta and xta and needs at least 11 characters.
            if (code.Contains("0801") || code.Contains("0881"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        /// <summary>
        /// Reads indexes 5 to 8 and compares them with "0330"; the body matches JudgmentBH line for
        /// line.
        /// </summary>
        private static bool JudgmentBHWY(string baodanNo, string type)
        {
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0330"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        /// <summary>
        /// Reached only through the bh code. Its body is a separate copy of JudgmentBHWY, so a
        /// change meant for both must be made in both.
        /// </summary>
        private static bool JudgmentBH(string baodanNo, string type)
        {
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0330"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        /// <summary>
        /// Serves xha, ha and hab2b, comparing indexes 7 to 10 with "0301", the same test
        /// JudgmentYA applies.
        /// </summary>
        private static bool JudgmentXHA(string baodanNo, string type)
        {
            string code = baodanNo.Substring(7, 4);
            if (code.Contains("0301"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        /// <summary>
        /// Uses the same marker "0330" as the bh checks but reads it from indexes 7 to 10 instead
        /// of 5 to 8. Example: "ABCDEFG0330" has "0330" at index 7, so type "0" is rejected.
        /// </summary>
        private static bool JudgmentXZM(string baodanNo, string type)
        {
            string code = baodanNo.Substring(7, 4);
            if (code.Contains("0330"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Judges toubaoNo rather than the policy number, comparing indexes 7 to 10 with "0320", so
        /// toubaoNo needs at least 11 characters.
        /// </summary>
        private static bool JudgmentTS(string toubaoNo, string type)
        {
            string code = toubaoNo.Substring(7, 4);
            if (code.Contains("0320"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        /// <summary>
        /// Same test as JudgmentXHA, reached only through the ya code.
        /// </summary>
        private static bool JudgmentYA(string baodanNo, string type)
        {
            string code = baodanNo.Substring(7, 4);
            if (code.Contains("0301"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Same test as JudgmentDB and JudgmentXZJ, reached through the zj code.
        /// </summary>
        private static bool JudgmentZJ(string baodanNo, string type)
        {
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0590"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        private static bool JudgmentAC(string baodanNo, string type)
        {
            string code = baodanNo.Substring(7, 4);
            // Either "0330" or "0360" at indexes 7 to 10 selects the branch that rejects type "0";
            // any other slice rejects type "1".
            if (code.Contains("0330") || code.Contains("0360"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        /// <summary>
        /// Compares indexes 1 to 4 with "0507", the same test as JudgmentXFB, JudgmentFB,
        /// JudgmentZY and JudgmentCA.
        /// </summary>
        private static bool JudgmentXA(string baodanNo, string type)
        {
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        /// <summary>
        /// Compares indexes 11 to 14 with "1101"; the number needs at least 15 characters.
        /// </summary>
        private static bool JudgmentDH(string baodanNo, string type)
        {
            string code = baodanNo.Substring(11, 4);
            if (code.Contains("1101"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Works on toubaoNo and has three outcomes instead of two: an early accept, a marker
        /// branch and a fallback branch.
        /// </summary>
        private static bool JudgmentTP(string toubaoNo, string type)
        {
            // Length is measured after trimming, but the slice below is taken from the untrimmed
            // string. Anything under 17 trimmed characters is accepted for both types, and a null
            // toubaoNo throws at Trim.
            if (toubaoNo.Trim().Length < 17)
            {
                return true;
            }
            // Searches the first ten characters rather than a fixed window, so a four-character
            // marker can match starting anywhere from index 0 to 6.
            string code = toubaoNo.Substring(0, 10);
            // "1359" is tested first and accepts either type, so a prefix that holds both "1359"
            // and "0801" never reaches the "0801" test.
            if (code.Contains("1359"))
            {
                return true;
            }
            else if (code.Contains("0801"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        private static bool JudgmentJT(string baodanNo, string type)
        {
            // The branches are inverted compared with the other checks. When the three characters
            // at indexes 7 to 9 are "033", type "1" is rejected; otherwise type "0" is. Example:
            // "ABCDEFG033" gives false for "1" and true for "0".
            string code = baodanNo.Substring(7, 3);
            if (code.Contains("033"))
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        private static bool JudgmentGSC(string baodanNo, string type)
        {
            // Searches the first eight characters, so "0507" can start at any index from 0 to 4;
            // serves gsc, xgsc and gscv. Example: "XX0507YY" matches at index 2 and rejects type
            // "0". The number needs at least 8 characters.
            string code = baodanNo.Substring(0, 8);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        private static bool JudgmentNEWDD(string baodanNo, string type)
        {
            string code = baodanNo.Substring(0, 4);
            // Compares the first four characters with the letters "PDFA" using an ordinal,
            // case-sensitive Equals, so "pdfa" falls to the second branch and rejects type "1".
            if ("PDFA".Equals(code))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private static bool JudgmentHT(string baodanNo, string type)
        {
            // Compares indexes 5 to 8 with "1002"; serves ht and xht.
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("1002"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        private static bool JudgmentYD(string baodanNo, string type)
        {
            // Compares indexes 5 to 8 with "0507", the same test as JudgmentYG; serves yd and xyd.
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private static bool JudgmentTPY(string baodanNo, string type)
        {
            // Inspects the single character at index 7 and has three outcomes, so the number needs
            // at least 8 characters. Example: "ABCDEFGC" gives "C" and rejects type "0".
            string code = baodanNo.Substring(7, 1);
            if ("C".Equals(code))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if("Y".Equals(code) || "S".Equals(code))
            {
                // "Y" or "S" at index 7 rejects type "1" and accepts everything else.
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Any other character rejects every type, including values other than "0" and "1",
                // unlike the two-way checks, where an unmatched slice still passes type "0".
                return false;
            }
        }
        
        private static bool JudgmentMA(string baodanNo, string type)
        {
            // Compares indexes 12 to 15 with "0806"; the number needs at least 16 characters.
            string code = baodanNo.Substring(12, 4);
            if (code.Contains("0806"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentYG(string baodanNo, string type)
        {
            // Serves yg, xyg and ygqnb with the same slice and marker as JudgmentYD.
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentFDCX(string baodanNo, string type)
        {
            // Three outcomes on indexes 7 to 10: "0801" rejects type "0", "0812" rejects type "1",
            // and any other slice returns false for every type.
            string code = baodanNo.Substring(7, 4);
            if (code.Contains("0801"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (code.Contains("0812"))
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // A slice matching neither marker is a rejection here rather than a pass, so
                // adding a new marker means adding a branch above.
                return false;
            }
        }

        private static bool JudgmentYC(string baodanNo, string type)
        {
            // Compares indexes 5 to 8 with "0326"; the number needs at least 9 characters.
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0326"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentLB(string toubaoNo, string type)
        {
            // Reads toubaoNo at indexes 2 to 5 and compares it with "0508"; this is the only check
            // whose slice starts at index 2.
            string code = toubaoNo.Substring(2, 4);
            if (code.Contains("0508"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        private static bool JudgmentCT(string baodanNo, string type)
        {
            // Compares indexes 7 to 10 with "0801", the same test as JudgmentZF.
            string code = baodanNo.Substring(7, 4);
            if (code.Contains("0801"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        private static bool JudgmentFB(string baodanNo, string type)
        {
            // Same slice, marker and branches as JudgmentXFB, reached through the fb code.
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        private static bool JudgmentZY(string baodanNo, string type)
        {
            // Same test as JudgmentXFB for the zy code; the xzy code goes to JudgmentXZY with
            // toubaoNo instead.
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private static bool JudgmentXZY(string toubaoNo, string type)
        {
            // Same slice and marker as JudgmentZY, but applied to toubaoNo, so toubaoNo needs at
            // least five characters.
            string code = toubaoNo.Substring(1, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentCA(string baodanNo, string type)
        {
            // Compares indexes 1 to 4 with "0507", reached through the ca code.
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0507"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  
        
        private static bool JudgmentAB(string baodanNo, string type)
        {
            // Serves ab and dj, comparing indexes 5 to 8 with "0320".
            string code = baodanNo.Substring(5, 4);
            if (code.Contains("0320"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentZC(string baodanNo, string type)
        {
            // Serves zc and xzc, comparing indexes 1 to 4 with "0107".
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0107"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        private static bool JudgmentCJ(string baodanNo, string type)
        {
            string code = baodanNo.Substring(1, 4);
            // Either "0320" or "0350" at indexes 1 to 4 selects the branch that rejects type "0".
            if (code.Contains("0320") || code.Contains("0350"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        private static bool JudgmentZF(string baodanNo, string type)
        {
            // Same test as JudgmentCT, reached through the zf code.
            string code = baodanNo.Substring(7, 4);
            if (code.Contains("0801"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        private static bool JudgmentBBW(string baodanNo, string type)
        {
            // Compares indexes 1 to 4 with "0301", reached through the bbw code.
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0301"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private static bool JudgmentHB(string baodanNo, string type)
        {
            // Serves hb and xhb with three outcomes on indexes 7 to 10; the number needs at least
            // 11 characters.
            string code = baodanNo.Substring(7, 4);
            // "1363" accepts both types before the "0801" test runs. On a four-character slice at
            // most one of these markers can match, so the order only matters if the slice width
            // changes.
            if (code.Contains("1363"))
            {
                return true;
            }
            else if (code.Contains("0801"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }  

        private static bool JudgmentQHBX(string baodanNo, string type)
        {
            // Same slice and marker as JudgmentXHH, reached through the qhbx code.
            string code = baodanNo.Substring(11, 4);
            if (code.Contains("0300"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private static bool JudgmentZBTF(string baodanNo, string type)
        {
            // Compares the three characters at indexes 1 to 3 with the letters "DZA"; the number
            // needs at least four characters. For zbtfyx the string checked is toubaoNo.
            string code = baodanNo.Substring(1, 3);
            if (code.Contains("DZA"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private static bool JudgmentXZJ(string baodanNo, string type)
        {
            // Same test as JudgmentDB and JudgmentZJ, reached through the xzj code.
            string code = baodanNo.Substring(1, 4);
            if (code.Contains("0590"))
            {
                if (type.Equals("0"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (type.Equals("1"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

    }
}
