/*
 * Fetches several parts of one policy's detail from a remote service and returns the raw replies
 * joined into a single bracketed string. The only method first picks a policy number and a set of
 * screen identifiers from whichever of the two policy numbers is filled in. It then fills six
 * large request-body templates with string.Format and posts them one after another to the same
 * URL. Three posts are made on every call, and one or two more follow depending on the branch
 * taken. No state is kept between calls, so calls need no particular order and do not affect one
 * another.
 */
using System;

namespace InsuranceHelper
{
    /// <summary>
    /// Has no fields and only one static method, so it is never instantiated and carries nothing
    /// from one call to the next. With no access modifier the class is internal, so it is reachable
    /// only from code in the same assembly.
    /// </summary>
    class BaoDanGetterCJ
    {
        public static string getBaoDanDetail4CJ(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // Every post in this method goes to this one address; the service tells the actions
            // apart by the fields in the body, not by the path. The scheme is fixed to plain http,
            // so a host reachable only over https needs a change here.
            string url = "http://" + hostaddr + "/pcis/actionservice.ai";
            // Four characters cut from the chosen policy number. Despite the name, it fills the
            // {2} slot of every template, which is the prodNo value inside CUST_DATA. It stays
            // empty when neither number is given, and the service then receives prodNo with no
            // value.
            string orgCode = "";
            // The whole chosen policy number, untrimmed. It fills {1}, the plyNo value inside
            // CUST_DATA. It is inserted without URL-encoding, so a number containing &, % or =
            // would change how the body's fields are split and read.
            string plyNo = "";
            // Screen name for the {0} slot of hmrequestData, the second request. It is one of four
            // per-branch names whose values differ between the syx and jqx branches and stay empty
            // when no number is given.
            string dwsyjscData = "";
            // Screen name for the {0} slot of requestData, the first request. In the syx branch
            // its value equals the name already fixed in that template's filters element. In the
            // jqx branch the two differ.
            string dwsyfrscData = "";

            // Screen name passed to both hmmindanrequestData and jqxrequestData. Only
            // hmmindanrequestData has a {0} slot for it. jqxrequestData has no {0}, so the value
            // does not appear in that body.
            string dwjddscData = "";
            // Screen name for the {0} slot of prmCoefRequestData, the third post. That post is
            // made in every branch.
            string dwjdfrscData = "";
            // Screen name for jqxcezpRequestData, and also the branch marker read after the three
            // fixed posts. Only the jqx branch sets it to a non-empty value, and that choice
            // decides which extra request or pair of requests is sent and whether the fifth result
            // slot is filled.
            string dwcezpData = "";


            // Checked before jqxbaodanNo, so when both numbers are filled the syx number and its
            // screen names are used and jqxbaodanNo is ignored entirely. IsNullOrEmpty treats null
            // and "" alike. A string of spaces counts as filled and goes on to Substring, where it
            // yields four spaces as orgCode.
            if (!String.IsNullOrEmpty(syxbaodanNo))
            {
                // Skips the first character and takes the next four. For a number such as
                // P1234567890 the result is 1234. The number must be at least five characters
                // long, or Substring throws ArgumentOutOfRangeException and the method ends before
                // any post.
                orgCode = syxbaodanNo.Substring(1, 4);
                // Kept whole, so the service receives exactly what the caller passed, including
                // any letters or surrounding spaces.
                plyNo = syxbaodanNo;
                // Feeds the first request. This value is identical to the name written into
                // requestData's filters element, so in this branch the first data block and its
                // filters name the same screen.
                dwsyfrscData = "prodDef.0336.0036_8a8f8bd03366c197012166e694830002_DW";
                // Feeds the second request. It equals the name in hmrequestData's first filters
                // element. That template's later blocks, the grid, Vhlowner and second Vhl blocks,
                // share the same suffix and are fixed in the text.
                dwsyjscData = "prodDef.0336.0038_8a8f96c0336316510120a375efe4011f_DW";

                // Feeds hmmindanrequestData, the request this branch sends in place of the jqx
                // pair. It equals the name in that template's first filters element, so the
                // MULTI_EDIT block and its filters match here.
                dwjddscData = "prodDef.0336.0040_8a8f96c0336316510120a376d1700183_DW";
                // Feeds the always-sent third request. It equals the name fixed in
                // prmCoefRequestData's filters element, so in this branch the PrmCoef block and
                // its filters agree.
                dwjdfrscData = "prodDef.0336.0039_8a8f96c0336316510120a376d1700184_DW";
                // Kept empty so the later branch check takes the path that sends only
                // hmmindanrequestData. The fifth slot of the returned string then stays empty.
                // jqxcezpRequestData is still formatted, with an empty dwName, but it is never
                // posted.
                dwcezpData = "";
            }
            else if (!String.IsNullOrEmpty(jqxbaodanNo))
            {
                // Same cut as in the syx branch: skip one character, keep the next four. A jqx
                // number under five characters throws here, but only when syxbaodanNo was null or
                // empty, because this branch is reached only in that case.
                orgCode = jqxbaodanNo.Substring(1, 4);
                // The jqx number becomes plyNo for every request in this call, including
                // requestData, hmrequestData and prmCoefRequestData, whose later blocks still
                // carry fixed names from the syx set.
                plyNo = jqxbaodanNo;
                // Goes into requestData's first dataObjs block only. The filters element and the
                // Insured, Applicant and Acctinfo blocks of that template keep their fixed names,
                // which differ from this value.
                dwsyfrscData = "prodDef.0320.0036_8a8f962a20db32ee0120db97a43b00b1_DW";
                // Goes into hmrequestData's first dataObjs block. The template's filters elements
                // and later blocks keep their fixed names, so in this branch the first block and
                // its filters carry different names.
                dwsyjscData = "prodDef.0320.0038_8a8f962a20db32ee0120dbc1880c0153_DW";

                // Passed to hmmindanrequestData and jqxrequestData, but in this branch only
                // jqxrequestData is sent, and it has no {0}. Its fixed first dwName is already
                // identical to this value, so the value reaches the service through the template
                // text, not through string.Format.
                dwjddscData = "prodDef.0320.0040_8a8f96c820804ece01208058f1970004_DW";
                // Goes into prmCoefRequestData's dataObjs block. The filters element there stays
                // fixed at the syx name, so the block and its filters carry different names in
                // this branch.
                dwjdfrscData = "prodDef.0320.0039_8a8f96c820804ece01208058f1970005_DW";
                // The only non-empty dwcezpData, which makes the later check send the pair
                // jqxrequestData and jqxcezpRequestData instead of hmmindanrequestData. The value
                // equals the name fixed in jqxcezpRequestData's filters element.
                dwcezpData = "prodDef.0320.0053_8a8f962a20db32ee0120dc387462021b_DW";
            }
            

            // Body for the first post. It consists of fixed routing fields, then DW_DATA holding
            // raw XML with one dataObjs block per screen, then CUST_DATA. Each FREE_EDIT block
            // carries one row marked INSERTED whose attributes hold blanks or preset defaults.
            // Only {0}, the first block's dwName, and {1} and {2} inside CUST_DATA vary. Because
            // this is a composite format string, any literal { or } added to the XML must be
            // written as {{ or }}, or string.Format throws FormatException. Inside CUST_DATA each
            // & is written %26, so plyNo, prodNo and scene reach the service as one CUST_DATA
            // value rather than as separate top-level fields.
            string requestData = "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform&"
                    + "SERVICE_NAME=dataLoadBizAction&SERVICE_MOTHOD=loadPlyTabData&DW_DATA=<data><dataObjs type=\"FREE_EDIT\""
                    + "  dwName=\"{0}\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\""
                    + " insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.CAppBsnsTyp\""
                    + " newValue=\"01\" value=\"01\">其他</attribute><attribute modified=\"false\" name=\"Base.CAppNo\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Base.CAppTyp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CPlyNo\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NEdrPrjNo\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\""
                    + " name=\"Base.CRelPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CProdNo\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Base.CDptCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CSlsCde\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CBsnsTyp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CBsnsSubtyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CBrkrCde\" newValue=\"\" value=\"\">请选择"
                    + "</attribute><attribute modified=\"false\" name=\"Base.CAgtAgrNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NSubCoNo\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NCommRate\" newValue=\"0\" value=\"0\">0</attribute><attribute"
                    + " modified=\"false\" name=\"Base.CRenewMrk\" newValue=\"0\" value=\"0\">非续保</attribute><attribute modified=\"false\" name=\"Base.COrigPlyNo\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.COrigInsurer\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.NAmtRmbExch\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Base.NCalcPrm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NIndemLmt\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Base.NSavingAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CPlySts\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.TTermnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CInwdMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CCiMrk\""
                    + " newValue=\"0\" value=\"0\">非共保业务</attribute><attribute modified=\"false\" name=\"Base.CCiTyp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NCiJntAmt\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Base.NCiJntPrm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CLongTermMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\""
                    + " name=\"Base.COprTyp\" newValue=\"0\" value=\"0\">自动</attribute><attribute modified=\"false\" name=\"Base.CPrnNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CGrpMrk\" newValue=\"0\""
                    + " value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CListorcolMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CMasterMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute"
                    + " modified=\"false\" name=\"Base.CPkgNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CRegMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CDecMrk\" newValue=\"0\""
                    + " value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CJuriCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CAgriMrk\" newValue=\"0\" value=\"0\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CForeignMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CImporexpMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CManualMrk\" newValue=\"0\""
                    + " value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CInstMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CVipMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\""
                    + " name=\"Base.COpenCoverNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.COprCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.TOprTm\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Base.CChkCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TIssueTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TUdrTm\" newValue=\"\" value=\"\">"
                    + "</attribute><attribute modified=\"false\" name=\"Base.CUdrDptCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CUdrCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CUdrMrk\""
                    + " newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CRiFacMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CRiChkCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CRiMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.TNextEdrBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TNextEdrEndTm\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Base.TNextEdrUdrTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TEdrAppTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TEdrBgnTm\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TEdrEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CEdrMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CEdrType\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CCrtCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TCrtTm\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Base.CUpdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TUpdTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NRate\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CResvTxt1\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CResvTxt3\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CResvTxt4\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CLatestMrk\" newValue=\"1\" value=\"1\">1</attribute><attribute modified=\"false\" name=\"Base.CBidMrk\" newValue=\"0\" value=\"0\">0"
                    + "</attribute><attribute modified=\"false\" name=\"Base.CPrmSts\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.NAmtVar\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NCalcPrmVar\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NPrmVar\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NIndemLmtVar\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CAppPrsnCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CAppPrsnNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CEdrCtnt\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.COcPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CRevertMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CEdrRsnBundleCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NBefEdrPrjNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NBefEdrAmt\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NBefEdrPrm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CEdrNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.NMaxFeeProp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CGrantDptCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CVipCus\" newValue=\"\" value=\"\">"
                    + "请选择</attribute><attribute modified=\"false\" name=\"Base.NOrigTimes\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CDptAttr\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CSalegrpCde\""
                    + " newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CSlsId\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CSlsTel\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CSlsNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CMinUndrDpt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CMinUndrCls\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CPkgMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CAppStatus\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CJqxPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.COpAddr\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.COpType\" newValue=\"0\" value=\"0\">其他"
                    + "</attribute><attribute modified=\"false\" name=\"Base.CApproverCnm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CApproverCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Base.CIssueCode\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CMachineCode\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CPlyAttr\" newValue=\"\" value=\"\">"
                    + "请选择</attribute><attribute modified=\"false\" name=\"Base.CPlyCty\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CAreaCde\" newValue=\"\" value=\"\">请选择</attribute>"
                    + "</dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0036_8a8f8bd03366c197012166e694830002_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0336.0044_8a8f8bd03366c197012166e694830002_DW\" dwid=\"\""
                    + " pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\""
                    + " selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Insured.CPkId\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CAppNo\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.NSeqNo\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\""
                    + " name=\"Insured.CInsuredCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CInsuredNme\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CCertfCde\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CClntMrk\" newValue=\"1\" value=\"1\">个人</attribute><attribute modified=\"false\""
                    + " name=\"Insured.CClntTyp\" newValue=\"1\" value=\"1\">车辆所有人</attribute><attribute modified=\"false\" name=\"Insured.CCertfCls\""
                    + " newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Insured.CCusLvl\" newValue=\"121001\" value=\"121001\"></attribute>"
                    + "<attribute modified=\"true\" name=\"Insured.CStkMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\""
                    + " name=\"Insured.CTrdCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Insured.CSubTrdCde\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CCntrNme\" newValue=\"\" value=\"\">"
                    + "</attribute><attribute modified=\"false\" name=\"Insured.CTel\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CMobile\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CSuffixAddr\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CCountry\" newValue=\"\" value=\"\">"
                    + "请选择</attribute><attribute modified=\"false\" name=\"Insured.CProvince\" newValue=\"\" value=\"\">请选择</attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CCity\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                    + " name=\"Insured.CCounty\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Insured.CClntAddr\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CZipCde\" newValue=\"\" value=\"\">"
                    + "</attribute><attribute modified=\"false\" name=\"Insured.CEmail\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CResidAddr\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CResidZip\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CWorkDpt\" newValue=\"9\" value=\"9\">"
                    + "其它</attribute><attribute modified=\"false\" name=\"Insured.CWorkDptAddr\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CWorkDptZip\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CSex\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.TBirthday\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CHealthCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CHealthDesc\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.COccupCde\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CSidelineMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CPosition\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CDuty\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.NIncome\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CEduLvlCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CMrgCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CChldStsCde\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CConveyanceCde\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CInsHistory\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.TUpdTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CUpdCde\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.TCrtTm\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Insured.CCrtCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CRowId\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CResvTxt3\" newValue=\"0\" value=\"0\">0</attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CCusRiskLvl\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Insured.CBusNo\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CTaxNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.TCertfEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CLegalNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CLegalCertfCls\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Insured.CLegalCertfCde\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CBusNoBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CBusNoEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CTaxNoBgnTm\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CTaxNoEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CCertfCdeBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CCertfCdeEndTm\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Insured.CLegalCertfCdeBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CLegalCertfCdeEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Insured.CNatCde\" newValue=\"1\" value=\"1\">中国</attribute><attribute modified=\"false\" name=\"Insured.CGender\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Insured.CNation\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.TBirthDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Insured.CIssuer\" newValue=\"\" value=\"\"></attribute>"
                    + "</dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0044_8a8f8bd03366c197012166e694830002_DW\"/><dataObjs type=\"FREE_EDIT\""
                    + "  dwName=\"prodDef.0336.0051_8a8f8bd03366c197012166e694830002_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\""
                    + " rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\">"
                    + "<attribute modified=\"false\" name=\"Applicant.CEmail\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CAppNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CAppCde\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Applicant.CAppNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CClntMrk\" newValue=\"1\" value=\"1\">个人</attribute><attribute modified=\"false\""
                    + " name=\"Applicant.CClntTyp\" newValue=\"1\" value=\"1\">车辆所有人</attribute><attribute modified=\"false\" name=\"Applicant.CCertfCls\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Applicant.CCertfCde\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCusLvl\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"true\" name=\"Applicant.CStkMrk\" newValue=\"0\" value=\"0\">0</attribute>"
                    + "<attribute modified=\"false\" name=\"Applicant.CTrdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CSubTrdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCntrNme\" newValue=\"\" value=\"\">"
                    + "</attribute><attribute modified=\"false\" name=\"Applicant.CTel\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CMobile\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CSuffixAddr\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCountry\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Applicant.CProvince\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                    + " name=\"Applicant.CCity\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Applicant.CCounty\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Applicant.CClntAddr\" newValue=\"\" value=\"\">"
                    + "</attribute><attribute modified=\"false\" name=\"Applicant.CZipCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CWorkDpt\" newValue=\"9\" value=\"9\">其它</attribute><attribute modified=\"false\" name=\"Applicant.CMrgCde\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCrtCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.TCrtTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Applicant.CUpdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.TUpdTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CWorkArea\" newValue=\"\" value=\"\">"
                    + "</attribute><attribute modified=\"false\" name=\"Applicant.CResvTxt1\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CResvTxt2\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCusRiskLvl\" newValue=\"\" value=\"\">"
                    + "请选择</attribute><attribute modified=\"false\" name=\"Applicant.CBusNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CTaxNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.TCertfEndTm\" newValue=\"\" value=\"\"></attribute><attribute"
                    + " modified=\"false\" name=\"Applicant.CLegalNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CLegalCertfCls\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Applicant.CLegalCertfCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Applicant.CBusNoBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CBusNoEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CTaxNoBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CTaxNoEndTm\""
                    + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCertfCdeBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CCertfCdeEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CLegalCertfCdeBgnTm\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Applicant.CLegalCertfCdeEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CGender\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Applicant.CNation\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Applicant.TBirthDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CIssuer\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CNatCde\" newValue=\"1\" value=\"1\">中国</attribute>"
                    + "<attribute modified=\"false\" name=\"Applicant.CInvoiceTyp\" newValue=\"026\" value=\"026\">电子普票</attribute><attribute modified=\"false\" name=\"Applicant.CTaxIdenNo\" newValue=\"\" value=\"\"></attribute>"
                    + "<attribute modified=\"false\" name=\"Applicant.CBankCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Applicant.CAccountNo\" newValue=\"\" value=\"\"></attribute>"
                    + "</dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0051_8a8f8bd03366c197012166e694830002_DW\"/><dataObjs type=\"FREE_EDIT\""
                    + "  dwName=\"prodDef.0336.0074_8a8f8bd03366c197012166e694830002_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\""
                    + " rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\">"
                    + "<attribute modified=\"false\" name=\"Acctinfo.CAppNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.CPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.NEdrPrjNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                    + " name=\"Acctinfo.CEdrNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.CAcctNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.CAcctNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.CBankRelCde\" newValue=\"\" value=\"\">"
                    + "请选择</attribute><attribute modified=\"false\" name=\"Acctinfo.CBankPro\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Acctinfo.CBankArea\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Acctinfo.CBankCde\" newValue=\"\" value=\"\">请选择</attribute>"
                    + "<attribute modified=\"false\" name=\"Acctinfo.CCrtCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.TCrtTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.CUpdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.TUpdTm\" newValue=\"\""
                    + " value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.CTransMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Acctinfo.TTransTm\" newValue=\"\" value=\"\"></attribute>"
                    + "</dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0074_8a8f8bd03366c197012166e694830002_DW\"/>"
                    + "</data>&HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&"
                    + "BIZ_SYNCH_CONTINUE=false&CUST_DATA=plyNo={1}%26prodNo={2}%26scene=PLY_PRINTABLE_SCENE%26";

            // Body for the second post, with the same envelope and CUST_DATA tail as requestData.
            // {0} names the first FREE_EDIT block, which lists Vhl attributes. After it come two
            // GRID_EDIT blocks with rsCount 0 and no rows, a Vhlowner block and a short second Vhl
            // block, all under names fixed in the text. The only value that changes per call,
            // besides CUST_DATA, is the first block's dwName.
            string hmrequestData = "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform&"
                + "SERVICE_NAME=dataLoadBizAction&SERVICE_MOTHOD=loadPlyTabData&DW_DATA=<data><dataObjs type=\"FREE_EDIT\""
                + "  dwName=\"{0}\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"><dataObj hiddened=\"false\""
                + " index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute"
                + " modified=\"false\" name=\"Vhl.CUpdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.TUpdTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CAppNo\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CPlyNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CEdrNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CRegOwner\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CMortgageMrk\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CProdPlace\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CPlateNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CPlateColor\" newValue=\"\""
                + " value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CBodyColor\" newValue=\"\" value=\"\">请选择"
                + "</attribute><attribute modified=\"false\" name=\"Vhl.CEngNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CFrmNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.CVin\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CModelCde\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CModelNme\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.NNewPurchaseValue\" newValue=\"0.00\" value=\"0.00\">"
                + "0.00</attribute><attribute modified=\"false\" name=\"Vhl.NDepreciation\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.NRelPrice\" newValue=\"0.00\" value=\"0.00\">0.00</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CUsageCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CVhlTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CMfgYear\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CFstRegYm\" newValue=\"\" value=\"\">"
                + "</attribute><attribute modified=\"false\" name=\"Vhl.NSeatNum\" newValue=\"\" value=\"\"></attribute><attribute"
                + " modified=\"false\" name=\"Vhl.NTonage\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.CDisplacementLvl\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.NDisplacement\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CFixedParkCde\" newValue=\"\" value=\"\">"
                + "请选择</attribute><attribute modified=\"false\" name=\"Vhl.CTravelAreaCde\" newValue=\"314001\" value=\"314001\">中国境内"
                + "</attribute><attribute modified=\"false\" name=\"Vhl.CGlassTyp\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CDevice1Mrk\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CInspectionCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CInspectTm\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CInspectorNme\" newValue=\"\" value=\"\">"
                + "</attribute><attribute modified=\"false\" name=\"Vhl.CInspectRec\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CPlateTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CQryCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CAffirmCde\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CRegVhlTyp\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CEcdemicMrk\" newValue=\"\" value=\"\">请选择</attribute><attribute"
                + " modified=\"false\" name=\"Vhl.NResvNum1\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.NResvNum2\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CCrtCde\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.TCrtTm\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CUseYear\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.CResvTxt1\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt16\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt2\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CResvTxt3\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CResvTxt4\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt5\" newValue=\"\""
                + " value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt6\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CResvTxt7\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.CBrandId\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CAliasId\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CNewMrk\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CModelIDCode\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.CCarName\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.TResvTm1\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt8\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CRiskFlag\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CUseTypSrc\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CChgOwnerFlag\""
                + " newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CLoanVehicleFlag\" newValue=\"\" value=\"\">"
                + "请选择</attribute><attribute modified=\"false\" name=\"Vhl.CStatus\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.TTransferDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.TTransferTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.NActualValue\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CVhlRelCde\" newValue=\"\" value=\"\">请选择"
                + "</attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt12\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.CResvTxt14\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhl.CResvTxt17\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CResvTxt15\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.NResvNum3\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CVhlcategoryCde\" newValue=\"\" value=\"\">"
                + "请选择</attribute><attribute modified=\"false\" name=\"Vhl.COrigVhlcategoryCde\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.COrigProdPlace\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.COrigModelNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.COrigModelCde\""
                + " newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.NOrigSeatMin\" newValue=\"\" value=\"\">"
                + "</attribute><attribute modified=\"false\" name=\"Vhl.NOrigSeatMax\" newValue=\"\" value=\"\"></attribute><attribute"
                + " modified=\"false\" name=\"Vhl.NOrigTonage\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\""
                + " name=\"Vhl.NOrigDisplacement\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.NOrigNewPurchaseUnity\""
                + " newValue=\"0.00\" value=\"0.00\">0.00</attribute><attribute modified=\"false\" name=\"Vhl.NOrigQualityMin\" newValue=\"\""
                + " value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.NOrigQualityMax\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.CNewVhlFlag\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\""
                + " name=\"Vhl.NRealValue\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhl.CSpecFlag\" newValue=\"\" value=\"\">"
                + "请选择</attribute><attribute modified=\"false\" name=\"Vhl.CRiskPrmMrk\" newValue=\"\" value=\"\">请选择</attribute><attribute"
                + " modified=\"false\" name=\"Vhl.PureRiskPremium\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters"
                + " colsInOneRow=\"3\" dwName=\"prodDef.0336.0038_8a8f96c0336316510120a375efe4011f_DW\"/><dataObjs type=\"GRID_EDIT\""
                + "  dwName=\"prodDef.0336.0045_8a8f96c0336316510120a375efe4011f_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\""
                + " rsCount=\"0\"/><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0045_8a8f96c0336316510120a375efe4011f_DW\"/>"
                + "<dataObjs type=\"GRID_EDIT\"  dwName=\"prodDef.0336.0061_8a8f96c0336316510120a375efe4011f_DW\" dwid=\"\" pageCount=\"1\""
                + " pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"/><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0061_8a8f96c0336316510120a375efe4011f_DW\"/>"
                + "<dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0336.0072_8a8f96c0336316510120a375efe4011f_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Vhlowner.CAppNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.NEdrPrjNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CEdrNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.COwnerCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.COwnerNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.COwnerCls\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhlowner.CCertfCls\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhlowner.CCertfCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CResidAddr\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CClntAddr\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CZipCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CWorkdptKind\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Vhlowner.CResvTxt1\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CResvTxt2\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CResvTxt3\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CLatestMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.TUpdTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CUpdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.TCrtTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Vhlowner.CCrtCde\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0072_8a8f96c0336316510120a375efe4011f_DW\"/>"
                + "<dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0336.0079_8a8f96c0336316510120a375efe4011f_DW\" dwid=\"\" pageCount=\"1\""
                + " pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\""
                + " status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Vhl.NResvNum4\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"Vhl.NResvNum5\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters"
                + " colsInOneRow=\"3\" dwName=\"prodDef.0336.0079_8a8f96c0336316510120a375efe4011f_DW\"/></data>&"
                + "HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&"
                + "BIZ_SYNCH_CONTINUE=false&CUST_DATA=plyNo={1}%26prodNo={2}%26scene=PLY_PRINTABLE_SCENE%26";

            // Body posted only when dwcezpData is empty. Its {0} block is a MULTI_EDIT block with
            // no rows, unlike the FREE_EDIT first blocks of the other templates. It is followed by
            // a GRID_EDIT block and premium, ratio, amount and remark blocks under fixed names.
            // Its reply fills the third slot of the result, the same slot jqxrequestData fills in
            // the other path.
            string hmmindanrequestData = "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform&"
                + "SERVICE_NAME=dataLoadBizAction&SERVICE_MOTHOD=loadPlyTabData&DW_DATA=<data><dataObjs type=\"MULTI_EDIT\" "
                + " dwName=\"{0}\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"/><filters colsInOneRow=\"3\""
                + " dwName=\"prodDef.0336.0040_8a8f96c0336316510120a376d1700183_DW\"/><dataObjs type=\"GRID_EDIT\""
                + "  dwName=\"prodDef.0336.0042_8a8f96c0336316510120a376d1700183_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\""
                + " rsCount=\"0\"/><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0042_8a8f96c0336316510120a376d1700183_DW\"/>"
                + "<dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0336.0062_8a8f96c0336316510120a376d1700183_DW\" dwid=\"\" pageCount=\"1\""
                + " pageNo=\"1\" pageSize=\"\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\""
                + " status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.NPrm\" newValue=\"0.00\" value=\"0.00\">"
                + "0.00</attribute><attribute modified=\"false\" name=\"Base.CPrmCur\" newValue=\"01\" value=\"01\">人民币</attribute>"
                + "<attribute modified=\"false\" name=\"Base.PayNumber\" newValue=\"0\" value=\"0\">0</attribute></dataObj></dataObjs><filters"
                + " colsInOneRow=\"3\" dwName=\"prodDef.0336.0062_8a8f96c0336316510120a376d1700183_DW\"/><dataObjs type=\"FREE_EDIT\""
                + "  dwName=\"prodDef.0336.0076_8a8f96c0336316510120a376d1700183_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\""
                + " rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.NPrmRmbExch\" newValue=\"1\" value=\"1\">1</attribute><attribute modified=\"false\" name=\"Base.CRatioTyp\" newValue=\"2\" value=\"2\">按日</attribute><attribute modified=\"false\" name=\"Base.NRatioCoef\" newValue=\"1.00\" value=\"1.00\">1.00</attribute><attribute modified=\"false\" name=\"Base.TAppTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TInsrncBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TInsrncEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CTmSysCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"true\" name=\"Base.CImmeffMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CResvTxt2\" newValue=\"01\" value=\"01\">人民币</attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0076_8a8f96c0336316510120a376d1700183_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0336.0077_8a8f96c0336316510120a376d1700183_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.CAmtCur\" newValue=\"01\" value=\"01\">人民币</attribute><attribute modified=\"false\" name=\"Base.NAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CPrmCur\" newValue=\"01\" value=\"01\">人民币</attribute><attribute modified=\"false\" name=\"Base.NPrm\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CUnfixSpc\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CDisptSttlCde\" newValue=\"007002\" value=\"007002\">仲裁</attribute><attribute modified=\"false\" name=\"Base.CDisptSttlOrg\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CFinTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.CAppStickInfo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NNetPrm\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.NNetPrmVar\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NVatAmt\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.NVatAmtVar\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0077_8a8f96c0336316510120a376d1700183_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0336.0078_8a8f96c0336316510120a376d1700183_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"true\" name=\"Base.CRemark\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0078_8a8f96c0336316510120a376d1700183_DW\"/></data>&"
                + "HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&"
                + "BIZ_SYNCH_CONTINUE=false&CUST_DATA=plyNo={1}%26prodNo={2}%26scene=PLY_PRINTABLE_SCENE%26";


            // Body for the first of the jqx pair. The text contains no {0}, so its first dwName
            // and every later one are fixed names. It still has {1} and {2} in CUST_DATA, which
            // string.Format fills. Compared with hmmindanrequestData, its first block is GRID_EDIT
            // rather than MULTI_EDIT, and its amount block lists NFundRate, NFundAmt and CResvTxt6
            // in place of CAppStickInfo.
            string jqxrequestData = "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform&SERVICE_NAME=dataLoadBizAction&SERVICE_MOTHOD=loadPlyTabData&DW_DATA=<data><dataObjs type=\"GRID_EDIT\"  dwName=\"prodDef.0320.0040_8a8f96c820804ece01208058f1970004_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"/><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0040_8a8f96c820804ece01208058f1970004_DW\"/><dataObjs type=\"GRID_EDIT\"  dwName=\"prodDef.0320.0042_8a8f96c820804ece01208058f1970004_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"/><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0042_8a8f96c820804ece01208058f1970004_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0320.0062_8a8f96c820804ece01208058f1970004_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.NPrm\" newValue=\"0.00\" value=\"0.00\">0.00</attribute><attribute modified=\"false\" name=\"Base.CPrmCur\" newValue=\"01\" value=\"01\">人民币</attribute><attribute modified=\"false\" name=\"Base.PayNumber\" newValue=\"0\" value=\"0\">0</attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0062_8a8f96c820804ece01208058f1970004_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0320.0076_8a8f96c820804ece01208058f1970004_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.NPrmRmbExch\" newValue=\"1\" value=\"1\">1</attribute><attribute modified=\"false\" name=\"Base.CRatioTyp\" newValue=\"2\" value=\"2\">按日</attribute><attribute modified=\"false\" name=\"Base.NRatioCoef\" newValue=\"1.00\" value=\"1.00\">1.00</attribute><attribute modified=\"false\" name=\"Base.TAppTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TInsrncBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.TInsrncEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CTmSysCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"true\" name=\"Base.CImmeffMrk\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CResvTxt2\" newValue=\"01\" value=\"01\">人民币</attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0076_8a8f96c820804ece01208058f1970004_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0320.0077_8a8f96c820804ece01208058f1970004_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"Base.CAmtCur\" newValue=\"01\" value=\"01\">人民币</attribute><attribute modified=\"false\" name=\"Base.NAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CPrmCur\" newValue=\"01\" value=\"01\">人民币</attribute><attribute modified=\"false\" name=\"Base.NPrm\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.CUnfixSpc\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CDisptSttlCde\" newValue=\"007002\" value=\"007002\">仲裁</attribute><attribute modified=\"false\" name=\"Base.CDisptSttlOrg\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CFinTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"Base.NFundRate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NFundAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.CResvTxt6\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NNetPrm\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.NNetPrmVar\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"Base.NVatAmt\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"Base.NVatAmtVar\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0077_8a8f96c820804ece01208058f1970004_DW\"/><dataObjs type=\"FREE_EDIT\"  dwName=\"prodDef.0320.0078_8a8f96c820804ece01208058f1970004_DW\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"true\" name=\"Base.CRemark\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0078_8a8f96c820804ece01208058f1970004_DW\"/></data>&"+
"HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&"+
"BIZ_SYNCH_CONTINUE=false&CUST_DATA=plyNo={1}%26prodNo={2}%26scene=PLY_PRINTABLE_SCENE%26";


            // Body for the third post, which is made in every branch. A single FREE_EDIT block of
            // PrmCoef attributes is named by {0}. Most attributes are blank, and a few carry
            // preset values. The filters element is fixed to the syx name, so it matches {0} only
            // when dwjdfrscData came from the syx branch.
            string prmCoefRequestData = "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform&"
                + "SERVICE_NAME=dataLoadBizAction&SERVICE_MOTHOD=loadPlyTabData&DW_DATA=<data><dataObjs type=\"FREE_EDIT\""
                + "  dwName=\"{0}\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\""
                + " index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\">"
                + "<attribute modified=\"false\" name=\"PrmCoef.CAppNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NEdrPrjNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CPlyNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CEdrNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CAgoClmRec\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NAgoClmRec\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CCusLoy\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NCusLoy\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CAppDrv\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NAppDrv\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CDrvAge\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NDrvAge\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CDrvSex\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NDrvSex\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CDrvDrvage\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CResvTxt6\" newValue=\"1\" value=\"1\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NDrvDrvage\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CPlyQty\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NPlyQty\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CMtcMng\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NMtcMng\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CYearRunMil\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CVhlMod\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NVhlMod\" newValue=\"1.00\" value=\"1.00\">1.00</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NMulRdr\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CTrafIrr\" newValue=\"安全驾驶系数1.0\" value=\"安全驾驶系数1.0\">安全驾驶系数1.0</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NTrafIrr\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CResvTxt1\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NResvNum1\" newValue=\"1.0\" value=\"1.0\">1.0</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CRunArea\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NRunArea\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NResvNum2\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CResvTxt7\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NResvNum7\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NTotDisc\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CLatestMrk\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CCrtCde\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.TCrtTm\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CUpdCde\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.TUpdTm\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CTfi.Mrk\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CTfiPlyNo\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CTfiCompany\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NBidCoef\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NNclmDisc\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.TCalStrtTm\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.TCalEndTm\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CNdiscRsn\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CSafeDev\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NChaCoef\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CInfoTrue\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CTrafAccdt\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CVhlAge\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.COwnAttr\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CRunMil\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NNclmCoef\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NCalCoef\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NUdrCoef\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NResvNum8\" newValue=\"0.35\" value=\"0.35\">0.35</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NClmRsn\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NNclmRsn\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NCalRsn\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.CLossRatio\" newValue=\"\" value=\"\">请选择</attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NLossRatio\" newValue=\"\" value=\"\"></attribute>"
                + "<attribute modified=\"false\" name=\"PrmCoef.NResvNum6\" newValue=\"\" value=\"\"></attribute>"
                + "</dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0336.0039_8a8f96c0336316510120a376d1700184_DW\"/></data>&"
                + "HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&"
                + "BIZ_SYNCH_CONTINUE=false&CUST_DATA=plyNo={1}%26prodNo={2}%26scene=PLY_PRINTABLE_SCENE%26";


            // Body for the second of the jqx pair. A single FREE_EDIT block of VsTax attributes is
            // named by {0}, with the same CUST_DATA tail as the other templates. It is formatted
            // on every call, but posted only when dwcezpData is non-empty. Its reply is the only
            // one that lands in the fifth result slot.
            string jqxcezpRequestData = "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform&SERVICE_NAME=dataLoadBizAction&SERVICE_MOTHOD=loadPlyTabData&DW_DATA=<data>"+
"<dataObjs type=\"FREE_EDIT\"  dwName=\"{0}\" dwid=\"\" pageCount=\"1\" pageNo=\"1\" pageSize=\"14\" rsCount=\"0\"><dataObj hiddened=\"false\" index=\"1\" insertedByJs=\"false\" selected=\"true\" status=\"INSERTED\" templateFlag=\"false\"><attribute modified=\"false\" name=\"VsTax.CAppNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NEdrPrjNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CEdrNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CVsTaxMrk\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CAbateMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CAbateProp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CAbateAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NCurbWt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerId\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxItemCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NAnnUnitTaxAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NAnnUnitTaxAmtLast\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TLastSaliEndDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CLastSaliInsurerCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CLastSaliPlyNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.DSaliAppDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTaxableMonths\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTaxableAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxYear\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CLastTaxYear\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NLastYearTaxableMonths\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NLastYear\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.COverdueDays\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.COverdueFineProp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NAggTax\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CChargeProp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CChargeAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxPaymentRecptNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxAuthorities\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxReliefCertNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerCertTyp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerCertNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerNme\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerAddr\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CLatestMrk\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CCrtCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TCrtTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CUpdCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TUpdTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CAbateRsn\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CNotpayNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CSubTaxitemCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxUnit\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxUnitLast\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxableTyp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NNewcarMon\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CShortTyp\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NShortMon\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TLastSaliBgnDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NOverdueAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TTaxEffBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TTaxEffEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxdptVhltyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxBelongTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxVchNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxVchTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CPaytaxTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxAuthCde\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CIsCommissionTax\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxfreeVhltyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CVehicleNumber\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TCertificateDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxFreeCertNo\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CFreeTaxOrg\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CComTaxOrg\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NBalanceTax\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"VsTax.CTaxpayerComId\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NAggTaxVar\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"VsTax.NBefEdrTax\" newValue=\"0\" value=\"0\">0</attribute><attribute modified=\"false\" name=\"VsTax.TTaxArrBgnTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TTaxArrEndTm\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxPaymentVhltyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxPaymentAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTaxFreeAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CReduceType\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CAbateReasontyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CAbateMethodtyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.NAbateRate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CNenergyTyp\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CDeclareStatus\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CCalcTaxFlag\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.CTaxAmountFlag\" newValue=\"\" value=\"\">请选择</attribute><attribute modified=\"false\" name=\"VsTax.NAnnualTaxAmt\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NAnnualTaxAmtLast\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TExceedDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NExceedDaysCount\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NOverDue\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTaxDue\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTotalAmount\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NSumTax\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.CTaxOrgCde\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.TDeclareDate\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTotalAmountLast\" newValue=\"\" value=\"\"></attribute><attribute modified=\"false\" name=\"VsTax.NTaxDueLast\" newValue=\"\" value=\"\"></attribute></dataObj></dataObjs><filters colsInOneRow=\"3\" dwName=\"prodDef.0320.0053_8a8f962a20db32ee0120dc387462021b_DW\"/>"+
"</data>&HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&"+
"BIZ_SYNCH_CONTINUE=false&CUST_DATA=plyNo={1}%26prodNo={2}%26scene=PLY_PRINTABLE_SCENE%26";


    


            // Argument order follows the placeholders: the screen name goes to {0}, plyNo to {1}
            // and orgCode to {2}. Tracing the syx branch with P1234567890, CUST_DATA becomes
            // plyNo=P1234567890%26prodNo=1234%26scene=PLY_PRINTABLE_SCENE%26. Each result replaces
            // its template variable, so the templates are consumed and cannot be formatted again
            // later in the method.
            requestData = string.Format(requestData, dwsyfrscData, plyNo, orgCode);
            // Fills the vehicle-detail body. All six templates are formatted before any post is
            // made, so a FormatException in any one of them stops the method before anything is
            // sent.
            hmrequestData = string.Format(hmrequestData, dwsyjscData, plyNo, orgCode);
            // Formatted in both branches, although its body is posted only in the syx path or when
            // no number was given.
            hmmindanrequestData = string.Format(hmmindanrequestData, dwjddscData, plyNo, orgCode);
            // string.Format ignores arguments that have no matching placeholder, so passing
            // dwjddscData here has no effect on this body. Only plyNo and orgCode are inserted.
            jqxrequestData = string.Format(jqxrequestData, dwjddscData, plyNo, orgCode);
            // Fills the body for the third post, which is sent in every branch.
            prmCoefRequestData = string.Format(prmCoefRequestData, dwjdfrscData, plyNo, orgCode);
            // In the syx branch and when no number was given, dwcezpData is empty, so the block's
            // dwName becomes empty. That body is then never posted, because the same empty value
            // sends control to the single hmmindanrequestData post.
            jqxcezpRequestData = string.Format(jqxcezpRequestData, dwcezpData, plyNo, orgCode);
            

            // Posts are made one after another on the caller's thread; each returns its reply text
            // before the next starts. Nothing here catches exceptions, so anything httpPostData
            // throws ends this method with no partial result. The same null third argument is
            // passed to every call.
            string returnString = HttpUtil.httpPostData(url, requestData, null);
            // Second post, vehicle-detail body; its reply becomes the second slot of the result.
            string returnStringHmJbxx = HttpUtil.httpPostData(url, hmrequestData, null);
            // Starts empty and is filled by whichever branch runs below. The two branches post
            // different bodies, so the third slot's content depends on the path taken.
            string returnStringJqxMdsc = "";
            // Posted before the branch so it runs in every path. Its reply is the fourth slot,
            // placed after the branch-dependent third slot even though it is fetched earlier.
            string returnStringPrmCoef = HttpUtil.httpPostData(url, prmCoefRequestData, null);
            // Filled only in the jqx path. Elsewhere it stays empty, which leaves the fifth slot
            // of the result empty.
            string returnStringJqxJbxx = "";
            // Uses dwcezpData as the branch marker, because only the jqx branch sets it to a
            // non-empty value. When no policy number was given it is also empty, so the
            // single-request path runs with empty screen names and policy values.
            if(dwcezpData != "")
            {
                // jqxrequestData's reply goes into the same variable that hmmindanrequestData uses
                // in the other path, so it ends up in the third result slot.
                returnStringJqxMdsc = HttpUtil.httpPostData(url, jqxrequestData, null);
                // Posts the VsTax body, formatted with the jqx dwcezpData. This is the only post
                // whose reply fills the fifth slot.
                returnStringJqxJbxx = HttpUtil.httpPostData(url, jqxcezpRequestData, null);
            }
            else
            {
               // The only post beyond the first three in this path, which makes four posts in
               // total against five in the jqx path. Its reply fills the third slot.
               returnStringJqxMdsc = HttpUtil.httpPostData(url, hmmindanrequestData, null);
            }
            
            
            
          
            // Joins the replies as raw text in a fixed order: first post, vehicle detail, the
            // branch-dependent third reply, the PrmCoef reply, then the VsTax reply. Nothing is
            // parsed, escaped or checked. In the four-post path the fifth slot is empty, so the
            // string ends with a comma directly before the closing bracket. A reader of the result
            // must go by position and by which number was supplied to know what the third slot
            // holds.
            string info = "[" + returnString + "," + returnStringHmJbxx + "," + returnStringJqxMdsc + "," + returnStringPrmCoef + "," + returnStringJqxJbxx + "]";

            // A null reply from httpPostData would appear as nothing in this string, because C#
            // string concatenation treats null as empty. The result is therefore never null, even
            // if every post returned null.
            return info;
        }
    }
}
