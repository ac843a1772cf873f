/*
 * Reads car-insurance policy data from a back-office web service over plain HTTP, building every
 * form body by hand from fixed, pre-encoded templates. getBaoDanDetail4AC posts a printable-scene
 * load and then calls getDate for the fee search, and joins the two raw bodies into one bracketed
 * string; getBaoDanHtml4AC fetches the printable page by GET. GetPolicyNo reads the selected
 * department option and a PIN manifest held on MyApplication, rewrites the manifest's filters
 * through modifyManifest, cuts pieces out with the regex helper match, and posts the search. parse
 * then turns the XML rows in the reply into SelectData items and fetches any further pages itself.
 * Every request goes through httpGet or httpPost, which attach the cookie HttpUtil returns for the
 * URL and the current company's proxy.
 */
using InsuranceHelper;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace InsuranceHelper
{
    /// <summary>
    /// Static helpers that call the insurer's back office over HTTP with the user's session cookie.
    /// They cover policy detail, the printable page, fee status and a paged policy search.
    /// </summary>
    class BaoDanGetterAC
    {
        public static string getBaoDanDetail4AC(string hostaddr,String toubaodanNo,String syxbaodanNo,String jqxbaodanNo)
        {
           
          // hostaddr is not checked or encoded. A value that already holds a scheme, a path or a
          // trailing slash would produce a different URL, and the request would go somewhere other
          // than the service endpoint.
          String htmlUrl = "http://"+hostaddr+"/pcis/policy/universal/quickapp/actionservice.ai";
          // Fields are joined with "###". Unused fields carry the literal text "null", except the
          // two Edr numbers, which are left empty. string.Format fills {0} to {2} below, so this
          // text must hold no other braces, or Format throws FormatException.
          String CUST_DATA = "scene=PLY_PRINTABLE_SCENE" +
                "###prodNo={0}" +
                "###dptCde=null" +
                "###syAppNo=null" +
                "###jqAppNo=null" +
                "###syPlyNo={1}" +
                "###jqPlyNo={2}" +
                "###taskId=null" +
                "###updTm=null" +
                "###appFromTmpl=null" +
                "###appNo=null" +
                "###relAppNo=null" +
                "###edrType=null" +
                "###edrRsnOrBundle=null" +
                "###syEdrNo=" +
                "###jqEdrNo=" +
                "###applicant=null" +
                "###insured=null" +
                "###vhlowner=null" +
                "###isGroupPolicy=null" +
                "###seqNo=null" +
                "###groupNo=null";

          // IsNullOrEmpty treats "" like null. So a caller that passes an empty string for the sy
          // number falls through to the jq branch, and a caller that passes two empty numbers
          // reaches neither Format call.
          if (!string.IsNullOrEmpty(syxbaodanNo))
          {
            // prodNo is the four characters starting at index 7 of the number, so the number needs
            // at least 11 characters or Substring throws. For "1234567ABCD8901" prodNo is "ABCD".
            // When both numbers are given, syxbaodanNo wins and jqPlyNo is sent as the literal
            // text "null".
            CUST_DATA = string.Format(CUST_DATA, syxbaodanNo.Substring(7,4), syxbaodanNo,"null");
          }
          else if (!string.IsNullOrEmpty(jqxbaodanNo))
          {
            // Mirror of the branch above for the jq number. prodNo again comes from the four
            // characters at index 7 of the given number, and syPlyNo gets the literal text "null"
            // in place of a number. For "1234567WXYZ0000", prodNo is "WXYZ" and jqPlyNo is the
            // whole number.
            CUST_DATA = string.Format(CUST_DATA, jqxbaodanNo.Substring(7, 4), "null", jqxbaodanNo);
          }


          // This is a fixed, already percent-encoded template. Brackets and braces appear as %5B,
          // %5D, %7B and %7D, while quotes and colons stay raw. It is sent exactly as written, so
          // any edited or added entry must follow the same encoding. Every entry has status
          // INSERTED with preset newValue fields; only CUST_DATA changes from call to call.
          String DW_DATA = 
           "%5B%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Base_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Base.TAppTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.TIssueTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.TInsrncBgnTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.TInsrncEndTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CTmSysCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.NRatioCoef',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CImmeffMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.TInsrncBgnTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.TInsrncEndTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CTmSysCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.NRatioCoef',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CImmeffMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CResvTxt2',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CProdNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.TOprTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.NAmt',newValue:'122000.00',bakValue:'',value:''%7D,%7Bname:'JQ_Base.NPrm',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'SY_Base.NAmt',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'SY_Base.NPrm',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.NResvTxt1',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.NResvTxt2',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.NDiscRate',newValue:'1.50',bakValue:'',value:''%7D,%7Bname:'Base.CDataSrc',newValue:'V',bakValue:'',value:''%7D,%7Bname:'Base.NCostPrm',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.NAdvicePrm',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.NExpectPrm',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.NDiffCostPrm',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Base.CAppTyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.COprCde',newValue:'100000001',bakValue:'',value:''%7D,%7Bname:'Base.CRiFacMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CInwdMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CSlsTel',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CGrpBaseMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CGrpMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CPremiumReturnID',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CDptCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CAreaFlag',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CCountyCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CAppNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CAppNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CIsimportcrm',newValue:'0',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CSplMk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CVhlchanlFlag',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Base.CDisptSttlCde',newValue:'007001',bakValue:'',value:''%7D,%7Bname:'Base.CDisptSttlOrg',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CFinTyp',newValue:'002001',bakValue:'',value:''%7D,%7Bname:'Base.CBsnsTyp',newValue:'19001',bakValue:'',value:''%7D,%7Bname:'Base.CChaType',newValue:'191010',bakValue:'',value:''%7D,%7Bname:'Base.CChaSubtype',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CSlsId',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CSlsNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CSalegrpCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CIsTruckFleet',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CBrkrCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CAgtAgrNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.NSubCoNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CAgtSls',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CTel',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CRatioTyp',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Base.CAgriMrk',newValue:'2',bakValue:'',value:''%7D,%7Bname:'Base.CUnfixSpcButtonDefault',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CUnfixSpc',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CUnfixSpcButton',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CUnfixSpcHidden',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CSpecNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CUnfixSpcChange',newValue:'0',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CUnfixSpc',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CUnfixSpcButton',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CUnfixSpcHidden',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CSpecNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CUnfixSpcChange',newValue:'0',bakValue:'',value:''%7D,%7Bname:'SY_Base.CRenewMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.COrigPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CRenewMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.COrigPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CContractNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CIpAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CUsbKey',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CInterdptCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CLincenCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CApproveCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CRemark',newValue:'',bakValue:'',value:''%7D,%7Bname:'Base.CPkgNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.COrigInsurer',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CAccidntTms',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.COrigInsurer',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CAccidntTms',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CCarReviewed',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CFailReason',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Base.CCarReviewComment',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CCarReviewed',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CFailReason',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Base.CCarReviewComment',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Vhl_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Vhl.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CTravelAreaCde',newValue:'001',bakValue:'',value:''%7D,%7Bname:'Vhl.CNewMrk',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.CNewVhlFlag',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.CHkcVhlMrk',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.CVhlInsuredRel',newValue:'1',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CBizMrk',newValue:'345018001',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CUsageCde',newValue:'345019001',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CVhlTyp',newValue:'345002001',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CBizMrk',newValue:'345009001',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CUsageCde',newValue:'345010001',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CVhlTyp',newValue:'345002001',bakValue:'',value:''%7D,%7Bname:'Vhl.CSpecialVehicleFlag',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.CPureRiskPremiumFlag',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Vhl.CFamilyNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CBrandId',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CBrandNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CModelCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CModelNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CPlateBrandId',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CPlateModelCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CSearchSequenceNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CPrnModelNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CVehicleCode',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CVehicleName',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CTariffClass',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CFlatVhltypeQueryNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CPlateTyp',newValue:'02',bakValue:'',value:''%7D,%7Bname:'Vhl.CPlateNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CPrnPlateNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CFrmNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CGlassTyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CEngNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CFstRegYm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CRegVhlTyp',newValue:'K33',bakValue:'',value:''%7D,%7Bname:'Vhl.NNewPurchaseValue',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Vhl.NResvNum2',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Vhl.CProdPlace',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CMonDespRate',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.NActualValue',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CLoanVehicleFlag',newValue:'0',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CUseYear',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CAddriskVhlAge',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CEcdemicMrk',newValue:'0',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CUseYear',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CTfiSpecialMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CEcdemicMrk',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.NSeatNum',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.NTonage',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.NDisplacement',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CFleetMrk',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.CVhlPkgNO',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CDisplacementLvl',newValue:'0',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CVhlTransFlag',newValue:'0',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.TTransferDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CDiscountType',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CVhlTransFlag',newValue:'0',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.TTransferDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CProjCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CEdrNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CInsuredType',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CBusinessCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CBusinessCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.IsInterProBus',newValue:'0',bakValue:'',value:''%7D,%7Bname:'Vhl.NOutDangerYear',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CAppointAreaCode',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.ChannelType',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CCertificateType',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CCertificateNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.TCertificateDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.NPoWeight',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CRemark',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CFuelType',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CQryCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Vhl.CAffirmCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CQryCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Vhl.CAffirmCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhl.CCustGrpTyp',newValue:'P',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'GRID_CVRG',dwName:'prodDef.vhl.Cvrg_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.PrmCoef_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'SY_PrmCoef.CAppNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.CPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.TCalStrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.TCalEndTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CAppDrv',newValue:'1',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CDrvSex',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CDrvAge',newValue:'376023',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CDrvDrvage',newValue:'376021',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.CTrafAccdt',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CPlyQty',newValue:'1',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CVhlMod',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CVhlMod1',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.NResvNum2',newValue:'001',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CYearRunMilForLook',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CYearRunMil',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NMulRdr',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NExpectTotal',newValue:'1',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CTrafIrr',newValue:'1',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CMtcMng',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.CResvTxt2',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CLossRatio',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CResvTxt8',newValue:'1',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.CRunArea',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NAutonomyAdjustValue',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NChannelAdjustValue',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CResvTxt7',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CCusLoy',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.CResvTxt1',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NResvNum7',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CAgoClmRec',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CNdiscRsn',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.NResvNum1',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CPeccRec',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CVehicleModel',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CMngAdjust',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CExperAdjust',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.CKindAdjust',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NoKindAdjust',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NoPeccRec',newValue:'',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NTrafficVi',newValue:'1',bakValue:'',value:''%7D,%7Bname:'PrmCoef.NResvNum3',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.NTotDisc',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'SY_PrmCoef.NTotDisc1',newValue:'1.0',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.CTrafAccdt',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.CRunArea',newValue:'1313906',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.CResvTxt1',newValue:'1313901',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.NResvNum1',newValue:'0.0',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.CResvTxt2',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.CResvTxt3',newValue:'0.0',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.CResvTxt4',newValue:'0.0',bakValue:'',value:''%7D,%7Bname:'JQ_PrmCoef.NTotDisc',newValue:'100',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONE_SELECT',dwName:'prodDef.vhl.JQFixSpec_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONE_SELECT',dwName:'prodDef.vhl.SYFixSpec_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Applicant_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Applicant.CAppNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CAppCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CSex',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CAppNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CClntMrk',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Applicant.CCertfCls',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CCertfCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CWorkDpt',newValue:'8',bakValue:'',value:''%7D,%7Bname:'Applicant.CResvTxt12',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Applicant.CEmail',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CCountry',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Applicant.CProvince',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CCity',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CCounty',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CSuffixAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CClntAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CMobile',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CZipCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Name',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Sex',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Nation',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Born',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.CardNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Address',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.IssuedAt',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.EffectedDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.ExpiredDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.MobileNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Pic',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.SAMID',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.Picture',newValue:'',bakValue:'',value:''%7D,%7Bname:'Applicant.PictureLen',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Insured_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Insured.CPkId',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CInsuredCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.NSeqNo',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Insured.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CSex',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CInsuredNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CClntMrk',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Insured.CCertfCls',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CCertfCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CWorkDpt',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CResvTxt12',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Insured.CEmail',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CCountry',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Insured.CProvince',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CCity',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CCounty',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CSuffixAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CClntAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CMobile',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CZipCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Name',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Sex',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Nation',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Born',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.CardNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Address',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.IssuedAt',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.EffectedDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.ExpiredDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.MobileNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Pic',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.SAMID',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.Picture',newValue:'',bakValue:'',value:''%7D,%7Bname:'Insured.PictureLen',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Vhlowner_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Vhlowner.COwnerCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.COwnerNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.COwnerCls',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CCertfCls',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CCertfCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CWorkdptKind',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CSex',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.NAge',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.TBirthday',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CClntAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CResvTxt3',newValue:'',bakValue:'',value:''%7D,%7Bname:'Vhlowner.CZipCde',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Pay_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'SY_Pay.CPkId',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Pay.CRowId',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Pay.CPkId',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Pay.CRowId',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Pay.CRecptNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Pay.CRecptNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Pay.NPrmVar',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Pay.NPrmVar',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.NTms',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Pay.CPayorCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.CProdNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.CPayorNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Pay.NPayablePrm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Pay.NPayablePrm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.TPayBgnTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Pay.TPayEndTm',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Inspect_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Inspect.CInspectSts',newValue:'305005001',bakValue:'',value:''%7D,%7Bname:'Inspect.CInspectAddr',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CInspectMsg',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CInspectCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.TInspectTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CSameMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CExistMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CGlassMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CModifMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CDamMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CStartMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'Inspect.CQuaMrk',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Agro_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Agro.NSeqNo',newValue:'1',bakValue:'',value:''%7D,%7Bname:'Agro.CNatTyp',newValue:'02302',bakValue:'',value:''%7D,%7Bname:'Agro.CPlyTyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'Agro.CFinTyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'Agro.NResvNum1',newValue:'',bakValue:'',value:''%7D,%7Bname:'Agro.NResvNum2',newValue:'',bakValue:'',value:''%7D,%7Bname:'Agro.NResvNum3',newValue:'',bakValue:'',value:''%7D,%7Bname:'Agro.NResvNum4',newValue:'',bakValue:'',value:''%7D,%7Bname:'Agro.NResvNum5',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.VsTax_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'VsTax.CPaytaxTyp',newValue:'T',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxdptVhltyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.NCurbWt',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.TTaxEffBgnTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.TTaxEffEndTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxpayerTyp',newValue:'1',bakValue:'',value:''%7D,%7Bname:'VsTax.TPpeBgnTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.TPreEndTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxpayerId',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.NTaxableAmt',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.NLastYear',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.NOverdueAmt',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxfreePrgCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CAbateAmt',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CAbateProp',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxfreeVhltyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxpayerComId',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxPrintNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxPaymentRecptNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CComTaxOrg',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxdepCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxfreeTyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxItemCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CVehicleTyp',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CFreeTaxOrg',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.NAnnUnitTaxAmt',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CVehicleNumber',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxUnit',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CAreaCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CCalcTaxFlag',newValue:'3',bakValue:'',value:''%7D,%7Bname:'VsTax.NOverdueDays',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.TCertificateDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CLastSaliInsurerCde',newValue:'1',bakValue:'',value:''%7D,%7Bname:'VsTax.CDeclareStatusIA',newValue:'0',bakValue:'',value:''%7D,%7Bname:'VsTax.TDeclareDate',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxRegisterNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CDepartmentNonLocal',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CVsTaxMrk',newValue:'02',bakValue:'',value:''%7D,%7Bname:'VsTax.CTaxFinishFlag',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CIsCommissionTax',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.CVehicleNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'VsTax.NAggTax',newValue:'0',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'GRID_EDIT',dwName:'prodDef.vhl.VhlDrv_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'policy.edr.edr_base_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.Acctinfo_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'Acctinfo.CPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.NEdrPrjNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CEdrNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CBankPaytype',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CIsAssign',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CAcctNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CAcctNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CBankPro',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CBankArea',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CBankRelCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CBankCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Acctinfo.CPayecomCde',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'ONLY_DATA',dwName:'prodDef.vhl.CustRisk_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'CustRisk.CPlyNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.NEdrPrjNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CEdrNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CCusLvl',newValue:'12604',bakValue:'',value:''%7D,%7Bname:'CustRisk.CClntMrk',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CClntCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CClntNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CCertfCls',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CCertfCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CAppprofType',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CTel',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.TLmtBgnTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.TLmtEndTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'CustRisk.CClntAdd',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D,"
           + "%7BisFilter:'false',dwType:'GRID_EDIT',dwName:'prodDef.common.Fee_DW',rsCount:'1',pageSize:'10',pageNo:'1',pageCount:'0',maxCount:'1000',toAddFlag:'false',filterMapList:%5B%5D,dataObjVoList:%5B%7Bindex:'1',selected:'true',status:'INSERTED',attributeVoList:%5B%7Bname:'SY_Fee.CPkId',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Fee.CRowId',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.CPkId',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.CRowId',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.CAppNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Fee.CAppNo',newValue:'',bakValue:'',value:''%7D,%7Bname:'Fee.CFeetypCde',newValue:'P',bakValue:'',value:''%7D,%7Bname:'SY_Fee.NFeeProp',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'SY_Fee.NFee',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'SY_Fee.NFeeVar',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.NFeeVar',newValue:'',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.NFeeProp',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.NFee',newValue:'0.00',bakValue:'',value:''%7D,%7Bname:'Fee.CCrtCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Fee.TCrtTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'Fee.CUpdCde',newValue:'',bakValue:'',value:''%7D,%7Bname:'Fee.TUpdTm',newValue:'',bakValue:'',value:''%7D,%7Bname:'SY_Fee.NMaxProp',newValue:'100.0',bakValue:'',value:''%7D,%7Bname:'JQ_Fee.NMaxProp',newValue:'100.0',bakValue:'',value:''%7D,%7Bname:'Fee.CSlsNme',newValue:'',bakValue:'',value:''%7D,%7Bname:'Fee.CClntCde',newValue:'',bakValue:'',value:''%7D%5D%7D%5D%7D%5D";
            // These fixed values go out under the keys written in the body below, and a variable
            // name need not match its key. For example, needBreak is sent as BIZ_SYNCH_CONTINUE
            // and SCENCE as SCENE, so a change to a value must be made here, while a change to a
            // key must be made in the concatenation.
            string CodeType = "CODE_TYPE";
            // SERVICE_NAME and SERVICE_MOTHOD are sent as the values of the keys with the same
            // names. They differ from the pair used by getDate and GetPolicyNo, so each of those
            // requests reaches its own service on the same host.
            string SERVICE_NAME = "quickAppDataLoadBizAction";
            string SERVICE_MOTHOD = "initQuick";
            string SERVICE_TYPE = "ACTION_SERVIC";
            String BEAN_HANDLE = "baseAction";
            String ACTION_HANDLE = "perform";
            string helpMethod = "common";
            string ADAPTER_TYPE = "JSON_TYPE";
            String needBreak = "false";
            string SCENCE = "UNDEFINED";

            // The body is joined by hand and CUST_DATA is not encoded, so the policy numbers reach
            // the server exactly as given. A number holding '&', '=' or '%' would split or change
            // the form fields, so numbers must be free of them.
            string html = "ACTION_HANDLE=" + ACTION_HANDLE
                              + "&ADAPTER_TYPE=" + ADAPTER_TYPE
                              + "&BEAN_HANDLE=" + BEAN_HANDLE
                              + "&BIZ_SYNCH_CONTINUE=" + needBreak
                              + "&CODE_TYPE=" + CodeType
                              + "&CUST_DATA=" + CUST_DATA
                              + "&DW_DATA=" + DW_DATA
                              + "&HELPCONTROLMETHOD=" + helpMethod
                              + "&SCENE=" + SCENCE
                              + "&SERVICE_MOTHOD=" + SERVICE_MOTHOD
                              + "&SERVICE_NAME=" + SERVICE_NAME
                              + "&SERVICE_TYPE=" + SERVICE_TYPE
                    ;
          // The detail request goes first and its body is kept as returned. Nothing checks the
          // status or the content here, so an error page or an empty string ends up inside the
          // returned brackets exactly as delivered.
          string baodan = httpPost(htmlUrl, html);
          // The fee lookup is a separate request. Both bodies are returned unparsed as
          // "[detail,fee]", so the result is valid JSON only when both bodies are JSON text.
          string fee = getDate( hostaddr,  toubaodanNo,  syxbaodanNo,  jqxbaodanNo);
          // For detail body {"a":1} and fee body {"b":2}, the result is [{"a":1},{"b":2}]. The two
          // bodies are concatenated, not parsed, so a caller that needs the parts must parse the
          // whole string as a JSON array.
          return "["+ baodan + "," + fee +"]";
        }

        /// <summary>
        /// Returns the printable policy page as raw text, fetched by GET with the session cookie.
        /// </summary>
        public static string getBaoDanHtml4AC(string hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
          // Query values are not URL-encoded. {0} takes the same four-character prodNo as the
          // detail request, and {1} takes the whole "sy_CPlyNo=..." or "jq_CPlyNo=..." pair.
          string url = "http://" + hostaddr + "/pcis/policy/universal/quickapp/vhl_quick_app.jsp?prodNo={0}&scene=PLY_PRINTABLE_SCENE&{1}";

          // The number is chosen as in the detail request: the sy number wins when both are
          // non-empty, and its four characters at index 7 become prodNo. So the number needs at
          // least 11 characters, or Substring throws ArgumentOutOfRangeException.
          if (!string.IsNullOrEmpty(syxbaodanNo))
          {
            // For the sy number "1234567ABCD8901", the URL ends with
            // "?prodNo=ABCD&scene=PLY_PRINTABLE_SCENE&sy_CPlyNo=1234567ABCD8901". The whole number
            // is placed after the key without encoding.
            url = string.Format(url, syxbaodanNo.Substring(7, 4), "sy_CPlyNo="+syxbaodanNo);
          }
          else if (!string.IsNullOrEmpty(jqxbaodanNo))
          {
            // The jq branch differs from the sy branch only in the key the number is sent under,
            // jq_CPlyNo instead of sy_CPlyNo. prodNo is cut from the jq number the same way.
            url = string.Format(url, jqxbaodanNo.Substring(7, 4), "jq_CPlyNo=" + jqxbaodanNo);
          }

          // A GET sends no body. The request relies on whatever cookie HttpUtil.getCookie returns
          // for this URL, so the page comes back for that session, or as the server answers
          // requests without one.
          string baodan = httpGet(url);

          // The page text is returned exactly as HttpHelper delivered it, with no trimming,
          // parsing or status check. An empty or error page reaches the caller unchanged.
          return baodan;
        }
        /// <summary>
        /// Queries the fee-payment search for the given policy's bill and returns the response body
        /// unparsed.
        /// </summary>
        public static string getDate(string hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
          // Unlike the detail request, this body already holds every form field, service name and
          // method included, in one ready string. The only per-call change is the bill number
          // placed into the template below.
          string htmlUrl = "http://" + hostaddr + "/pcis/payseemoneyBizAction_queryIsFeeAppSearchList/actionservice.ai";

          // This template is encoded one level deeper than the outer form fields: "%253C" is the
          // encoding of "%3C". The {0} slot appears four times, as defaultValue and issExtValue of
          // both CBillNoStart and CBillNoEnd. So the bill-number range starts and ends at the same
          // number.
          string DW_DATA =
              "SERVICE_TYPE=ACTION_SERVIC&CODE_TYPE=UTF-8&BEAN_HANDLE=baseAction&ACTION_HANDLE=perform" +
              "&SERVICE_NAME=payseemoneyBizAction&SERVICE_MOTHOD=queryIsFeeAppSearchList&DW_DATA=%253Cdata%253E%253CdataObjs%2520type%253D%2522ONE_SELECT%2522%2520%2520dwName%253D%2522payseemoney.app_fee_select_DW%2522%2520dwid%253D%2522dwid0.8125268109713328%2522%2520pageCount%253D%25221%2522%2520pageNo%253D%25221%2522%2520pageSize%253D%252215%2522%2520rsCount%253D%25220%2522%252F%253E%253Cfilters%2520colsInOneRow%253D%25222%2522%2520dwName%253D%2522payseemoney.app_fee_select_DW%2522%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522true%2522%2520name%253D%2522null%2522%2520width%253D%2522150%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520class%253D%2522input400%2520mustinput%2520read%2522%2520codeKind%253D%2522codeKind%2522%2520codelistname%253D%2522dataDptSet%2522%2520cols%253D%25222%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522false%2522%2520isHidden%253D%2522false%2522%2520isNullable%253D%2522false%2522%2520isReadOnly%253D%2522false%2522%2520isRowBegin%253D%2522false%2522%2520name%253D%2522AccDpt%2522%2520onchange%253D%2522%2522%2520operator%253D%25222%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E4%25B8%259A%25E5%258A%25A1%25E6%259C%25BA%25E6%259E%2584%2522%2520type%253D%2522select%2522%2520width%253D%2522389%2522%2520issExtValue%253D%2522%2522%253E%253Coption%2520value%253D%2522%2522%253E%2520%25E5%25AE%2589%25E8%25AF%259A%25E8%25B4%25A2%25E4%25BA%25A7%25E4%25BF%259D%25E9%2599%25A9%25E8%2582%25A1%25E4%25BB%25BD%25E6%259C%2589%25E9%2599%2590%25E5%2585%25AC%25E5%258F%25B8%25E4%25BA%2591%25E5%258D%2597%25E5%2588%2586%25E5%2585%25AC%25E5%258F%25B8%25E6%25B8%25A0%25E9%2581%2593%25E4%25B8%2589%25E9%2583%25A8%253C%252Foption%253E%253C%252Ffilter%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%25221%2522%2520isGroupBegin%253D%2522false%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowEnd%253D%2522true%2522%2520name%253D%2522LoadSub%2522%2520operator%253D%25222%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E5%258C%2585%25E5%2590%25AB%25E4%25B8%258B%25E7%25BA%25A7%2522%2520type%253D%2522checkbox%2522%2520width%253D%252270%2522%2520issExtValue%253D%25221%2522%252F%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522true%2522%2520name%253D%2522null%2522%2520width%253D%2522150%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%25221%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522false%2522%2520isHidden%253D%2522false%2522%2520isNullable%253D%2522false%2522%2520isRowBegin%253D%2522false%2522%2520isRowEnd%253D%2522false%2522%2520name%253D%2522CDateTyp%2522%2520operator%253D%25228%2522%2520optioncontent%253D%25221%2524%7E%2524%25E6%25A0%25B8%25E4%25BF%259D%25E6%2597%25A5%25E6%259C%259F%2524%7E%25242%2524%7E%2524%25E8%25B5%25B7%25E4%25BF%259D%25E6%2597%25A5%25E6%259C%259F%2524%7E%25243%2524%7E%2524%25E7%25BC%25B4%25E8%25B4%25B9%25E5%25A4%2584%25E7%2590%2586%25E6%2597%25A5%25E6%259C%259F%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E6%2597%25A5%25E6%259C%259F%25E7%25B1%25BB%25E5%259E%258B%2522%2520type%253D%2522select%2522%2520width%253D%2522190%2522%2520issExtValue%253D%25221%2522%253E%253Coption%2520value%253D%25221%2522%253E%25E6%25A0%25B8%25E4%25BF%259D%25E6%2597%25A5%25E6%259C%259F%253C%252Foption%253E%253Coption%2520value%253D%25222%2522%253E%25E8%25B5%25B7%25E4%25BF%259D%25E6%2597%25A5%25E6%259C%259F%253C%252Foption%253E%253Coption%2520value%253D%25223%2522%253E%25E7%25BC%25B4%25E8%25B4%25B9%25E5%25A4%2584%25E7%2590%2586%25E6%2597%25A5%25E6%259C%259F%253C%252Foption%253E%253C%252Ffilter%253E" +
              "%253Cfilter%2520checkType%253D%2522Date%2522%2520cols%253D%25221%2522%2520dataType%253D%2522DATE%2522%2520dateFormat%253D%2522yyyy-MM-dd%2522%2520defaultValue%253D%2522%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522false%2522%2520isHidden%253D%2522false%2522%2520isNullable%253D%2522false%2522%2520label%253D%2522%2522%2520name%253D%2522TUnTmStart%2522%2520operator%253D%25228%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E6%2597%25A5%25E6%259C%259F%2522%2520type%253D%2522input%2522%2520width%253D%2522150%2522%2520issExtValue%253D%25222019-05-27%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Date%2522%2520cols%253D%25221%2522%2520dataType%253D%2522DATE%2522%2520dateFormat%253D%2522yyyy-MM-dd%2522%2520defaultValue%253D%25222019-05-27%2522%2520isGroupBegin%253D%2522false%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowEnd%253D%2522true%2522%2520name%253D%2522TUnTmEnd%2522%2520operator%253D%25228%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522-%2522%2520type%253D%2522input%2522%2520width%253D%2522150%2522%2520issExtValue%253D%25222019-05-27%2522%252F%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522true%2522%2520name%253D%2522null%2522%2520width%253D%2522150%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%25224%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522false%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522false%2522%2520isRowEnd%253D%2522false%2522%2520name%253D%2522CBillTyp%2522%2520operator%253D%25228%2522%2520optioncontent%253D%25221%2524%7E%2524%25E6%258A%2595%25E4%25BF%259D%25E5%258D%2595%25E5%258F%25B7%2524%7E%25242%2524%7E%2524%25E6%2589%25B9%25E5%258D%2595%25E5%258F%25B7%2524%7E%25243%2524%7E%2524%25E6%2594%25AF%25E7%25A5%25A8%25E5%258F%25B7%2524%7E%25244%2524%7E%2524%25E4%25BF%259D%25E5%258D%2595%25E5%258F%25B7%2524%7E%25245%2524%7E%2524%25E4%25BA%25A4%25E6%2598%2593%25E5%258F%25B7%2524%7E%25246%2524%7E%2524%25E8%25AE%25A2%25E5%258D%2595%25E5%258F%25B7%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E5%258D%2595%25E6%258D%25AE%25E7%25B1%25BB%25E5%259E%258B%2522%2520type%253D%2522select%2522%2520width%253D%2522190%2522%2520issExtValue%253D%25224%2522%253E%253Coption%2520value%253D%25221%2522%253E%25E6%258A%2595%25E4%25BF%259D%25E5%258D%2595%25E5%258F%25B7%253C%252Foption%253E%253Coption%2520value%253D%25222%2522%253E%25E6%2589%25B9%25E5%258D%2595%25E5%258F%25B7%253C%252Foption%253E%253Coption%2520value%253D%25223%2522%253E%25E6%2594%25AF%25E7%25A5%25A8%25E5%258F%25B7%253C%252Foption%253E%253Coption%2520value%253D%25224%2522%253E%25E4%25BF%259D%25E5%258D%2595%25E5%258F%25B7%253C%252Foption%253E%253Coption%2520value%253D%25225%2522%253E%25E4%25BA%25A4%25E6%2598%2593%25E5%258F%25B7%253C%252Foption%253E%253Coption%2520value%253D%25226%2522%253E%25E8%25AE%25A2%25E5%258D%2595%25E5%258F%25B7%253C%252Foption%253E%253C%252Ffilter%253E" +
              "%253Cfilter%2520checkType%253D%2522%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522{0}%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522false%2522%2520isHidden%253D%2522false%2522%2520isNullable%253D%2522true%2522%2520label%253D%2522%2522%2520name%253D%2522CBillNoStart%2522%2520operator%253D%25228%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E5%258D%2595%25E6%258D%25AE%25E5%258F%25B7%2522%2520type%253D%2522input%2522%2520width%253D%2522150%2522%2520issExtValue%253D%2522{0}%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522{0}%2522%2520isGroupBegin%253D%2522false%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isNullable%253D%2522true%2522%2520isRowEnd%253D%2522true%2522%2520label%253D%2522%2522%2520name%253D%2522CBillNoEnd%2522%2520operator%253D%25228%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522-%2522%2520type%253D%2522input%2522%2520width%253D%2522150%2522%2520issExtValue%253D%2522{0}%2522%252F%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522true%2522%2520name%253D%2522null%2522%2520width%253D%2522150%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520codeKind%253D%2522codeKind%2522%2520codelistname%253D%2522NewDataPermSeperKind_List%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%252203%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522false%2522%2520isRowEnd%253D%2522false%2522%2520name%253D%2522CKindNo%2522%2520operator%253D%2522*%2522%2520relate%253D%2522CProdNo%2522%2520rows%253D%25221%2522%2520title%253D%2522%25E4%25BA%25A7%25E5%2593%2581%25E5%25A4%25A7%25E7%25B1%25BB%2522%2520type%253D%2522issSelect%2522%2520width%253D%2522190%2522%2520issExtValue%253D%252203%2520%25E6%259C%25BA%25E5%258A%25A8%25E8%25BD%25A6%25E8%25BE%2586%25E4%25BF%259D%25E9%2599%25A9%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520codeKind%253D%2522codeKind%2522%2520codelistname%253D%2522NewDataPermProd_List%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowEnd%253D%2522true%2522%2520name%253D%2522CProdNo%2522%2520operator%253D%2522*%2522%2520rows%253D%25221%2522%2520title%253D%2522%25E4%25BA%25A7%25E5%2593%2581%2522%2520type%253D%2522issSelect%2522%2520width%253D%2522308%2522%2520issExtValue%253D%2522%25E8%25AF%25B7%25E9%2580%2589%25E6%258B%25A9%2522%252F%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522true%2522%2520name%253D%2522null%2522%2520width%253D%2522150%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522false%2522%2520isRowEnd%253D%2522false%2522%2520name%253D%2522CPayTyp%2522%2520operator%253D%25228%2522%2520optioncontent%253D%2522002001%2524%7E%2524%25E5%2588%25B7%25E5%258D%25A1%25E7%25BC%25B4%25E8%25B4%25B9%2524%7E%2524002002%2524%7E%2524%25E6%2594%25AF%25E7%25A5%25A8%25E7%25BC%25B4%25E8%25B4%25B9%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E7%25BC%25B4%25E8%25B4%25B9%25E7%25B1%25BB%25E5%259E%258B%2522%2520type%253D%2522select%2522%2520width%253D%2522190%2522%2520issExtValue%253D%2522%2522%253E%253Coption%2520value%253D%2522002001%2522%253E%25E5%2588%25B7%25E5%258D%25A1%25E7%25BC%25B4%25E8%25B4%25B9%253C%252Foption%253E%253Coption%2520value%253D%2522002002%2522%253E%25E6%2594%25AF%25E7%25A5%25A8%25E7%25BC%25B4%25E8%25B4%25B9%253C%252Foption%253E%253C%252Ffilter%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowEnd%253D%2522true%2522%2520name%253D%2522CPayStatus%2522%2520operator%253D%25228%2522%2520optioncontent%253D%25220%2524%7E%2524%25E5%25BE%2585%25E7%25BC%25B4%25E8%25B4%25B9%2524%7E%25241%2524%7E%2524%25E5%25B7%25B2%25E7%25BC%25B4%25E8%25B4%25B9%2522%2520rows%253D%25221%2522%2520tableName%253D%2522%2522%2520title%253D%2522%25E7%25BC%25B4%25E8%25B4%25B9%25E7%258A%25B6%25E6%2580%2581%2522%2520type%253D%2522select%2522%2520width%253D%2522308%2522%2520issExtValue%253D%2522%2522%253E%253Coption%2520value%253D%25220%2522%253E%25E5%25BE%2585%25E7%25BC%25B4%25E8%25B4%25B9%253C%252Foption%253E%253Coption%2520value%253D%25221%2522%253E%25E5%25B7%25B2%25E7%25BC%25B4%25E8%25B4%25B9%253C%252Foption%253E%253C%252Ffilter%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowBegin%253D%2522true%2522%2520name%253D%2522null%2522%2520width%253D%2522150%2522%252F%253E" +
              "%253Cfilter%2520checkType%253D%2522Text%2522%2520cols%253D%25221%2522%2520dataType%253D%2522STRING%2522%2520dateFormat%253D%2522yyyy-MM-dd%2520HH%253Amm%2522%2520defaultValue%253D%2522%2522%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isNullable%253D%2522true%2522%2520isReadOnly%253D%2522false%2522%2520isRowBegin%253D%2522false%2522%2520isRowEnd%253D%2522false%2522%2520name%253D%2522CAppNme%2522%2520rows%253D%25221%2522%2520title%253D%2522%25E6%258A%2595%25E4%25BF%259D%25E4%25BA%25BA%2522%2520type%253D%2522input%2522%2520width%253D%2522190%2522%2520issExtValue%253D%2522%2522%252F%253E" +
              "%253Cfilter%2520isGroupBegin%253D%2522true%2522%2520isGroupEnd%253D%2522true%2522%2520isHidden%253D%2522false%2522%2520isRowEnd%253D%2522true%2522%2520name%253D%2522%2522%2520width%253D%2522150%2522%252F%253E%253C%252Ffilters%253E%253C%252Fdata%253E" +
              "&HELPCONTROLMETHOD=common&SCENE=UNDEFINED&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&BIZ_SYNCH_DESC=&BIZ_SYNCH_CONTINUE=false&CUST_DATA=all%2540%2540%2540POLY_AUTO";
              
              // The sy number again takes priority over the jq number. The number becomes both
              // ends of the bill-number filter, while the bill-type filter CBillTyp keeps the
              // preset default value 4 written in the template.
              if (!string.IsNullOrEmpty(syxbaodanNo))
              {
                  // The number goes in unencoded, into text the server decodes twice. It should
                  // therefore hold only characters that need no encoding, such as letters and
                  // digits. The template must keep no braces besides {0}, or string.Format throws
                  // FormatException.
                  DW_DATA = string.Format(DW_DATA, syxbaodanNo);
              }
              else if (!string.IsNullOrEmpty(jqxbaodanNo))
              {
                  // The jq number fills the same four slots as the sy number would. The two
                  // searches differ only in which number is sent; no field records which kind it
                  // was.
                  DW_DATA = string.Format(DW_DATA, jqxbaodanNo);
              }
        // The body is posted as it stands. httpPost adds no encoding, so the template's double
        // encoding is exactly what the server receives.
        string fee = httpPost(htmlUrl, DW_DATA);
          // Returned unparsed. getBaoDanDetail4AC places this body second inside its bracketed
          // result.
          return fee;
        }

        /// <summary>
        /// Sends a GET with the cookie HttpUtil holds for this URL and the current company's proxy,
        /// and returns only the body text.
        /// </summary>
        private static string httpGet(String url)
        {

            // A new HttpHelper is made on each call, so nothing from one call is kept in this
            // object for the next. The session comes only from the cookie that HttpUtil supplies.
            HttpHelper http = new HttpHelper();

            // The settings match httpPost's apart from Method and Postdata. A change to the user
            // agent, timeouts, redirect handling or proxy must therefore be made in both methods,
            // or GET and POST requests will start to differ.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "get",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer="",
                Postdata = "",
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; InfoPath.3; .NET4.0C; .NET4.0E)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect=true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };

            // GetHtml sends the request and collects the response. Of the result, only Html is
            // returned, so the status code and headers are not examined in this method.
            HttpResult result = http.GetHtml(item);
            String html = result.Html;
            String newCookie4 = result.Cookie;



            // Whatever Html holds, including an error page or an empty string, is passed back to
            // the caller, which decides what to do with it.
            return html;
        }

        /// <summary>
        /// Uses the same settings as httpGet, but sends param as a form POST. param must already be
        /// encoded by the caller.
        /// </summary>
        private static string httpPost(string url, string param)
        {

            // A fresh HttpHelper is made per call, as in httpGet, so two posts share nothing
            // through this object.
            HttpHelper http = new HttpHelper();

            // ContentType declares a form-urlencoded body, but param is sent as given. The caller
            // must already have applied whatever encoding that type needs, as the templates in
            // this class do.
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
                UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; InfoPath.3; .NET4.0C; .NET4.0E)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };

            // The response body is returned without any status check. parse treats an empty string
            // as "no data", and the other callers return the body as it is.
            HttpResult result = http.GetHtml(item);
            String html = result.Html;
            String newCookie4 = result.Cookie;



            return html;
        }

        //escape编码 
        public static string Escape(string s)
        {
            // Mirrors JavaScript escape(). The string is walked as UTF-16 code units, two
            // little-endian bytes each. Digits, letters and @ * + - . / _ pass through unchanged.
            // Any other unit below 0x100 becomes %XX, and any higher unit becomes %uXXXX, with
            // upper-case hex. For example, "a b" gives "a%20b" and "é" gives "%E9". A character
            // outside the BMP becomes two %u sequences, one per surrogate. Null input throws in
            // GetBytes.
            StringBuilder sb = new StringBuilder();
            // Encoding.Unicode is UTF-16 little-endian, so ba holds two bytes per code unit, low
            // byte first, and its length is always even. An empty input gives an empty array and
            // an empty result.
            byte[] ba = System.Text.Encoding.Unicode.GetBytes(s);
            // i steps over code units two bytes at a time. ba[i] is the low byte and ba[i + 1] the
            // high byte of the same unit.
            for (int i = 0; i < ba.Length; i += 2)
            {
                // The high byte is zero exactly when the code unit is below 0x100. Only those
                // units get the short %XX form, including 0x80 to 0xFF.
                if (ba[i + 1] == 0)
                {
                    // The byte ranges are 0x30 to 0x39 for digits, 0x40 to 0x5A for '@' and A to
                    // Z, and 0x61 to 0x7A for a to z, plus single bytes for the listed
                    // punctuation. To keep another character literal, add its byte value here.
                    if ((ba[i] >= 0x30 && ba[i] <= 0x39) || (ba[i] >= 0x40 && ba[i] <= 0x5a) ||
                        (ba[i] >= 0x61 && ba[i] <= 0x7a) || ba[i] == 0x2A || ba[i] == 0x2B || ba[i] == 0x2D ||
               ba[i] == 0x2E || ba[i] == 0x2F || ba[i] == 0x5F)
                    {
                        // GetString on the same two bytes rebuilds the original character, so a
                        // character that is kept is copied exactly, without any conversion.
                        sb.Append(System.Text.Encoding.Unicode.GetString(ba, i, 2));
                    }
                    else
                    {
                        // "X2" gives two upper-case hex digits with a leading zero. A tab (0x09)
                        // becomes "%09", '%' (0x25) becomes "%25", and a space becomes "%20".
                        sb.Append("%" + ba[i].ToString("X2"));
                    }
                }
                else
                {
                    // The high byte is printed first because Encoding.Unicode is little-endian.
                    // "€" (U+20AC) is stored as AC 20 and comes out as "%u20AC".
                    sb.Append("%u" + ba[i + 1].ToString("X2") + ba[i].ToString("X2"));
                }
            }
            // The result holds only ASCII characters, because every code unit outside the kept set
            // has been turned into a %XX or %uXXXX sequence.
            return sb.ToString();
        }

        /// <summary>
        /// Searches the policy list with the user's department and PIN manifest. It returns an
        /// empty list, without sending anything, when Pin_Getted or OtherInfo is empty, when
        /// neither of the first two options in OtherInfo is selected, or when no date and no search
        /// text is given.
        /// </summary>
        internal static List<Database.SelectData> GetPolicyNo(string hostaddr, string man, string car, string policyNo, DateTime? datetime)
        {
            // CUST_DATA is fixed and does not depend on any argument. It is encoded twice, like
            // DW_DATA, before it goes into the body.
            String CUST_DATA = "sysCde=POLY_AUTO###appType=A";
            // Both values are read from shared MyApplication state that has to be filled before a
            // search can run. A null or empty value in either one ends the search with an empty
            // list.
            if (string.IsNullOrEmpty(MyApplication.Pin_Getted) ||
                string.IsNullOrEmpty(MyApplication.OtherInfo)) {
                return new List<Database.SelectData>();
            }
            // finalUser and optionselected start empty and are set only after a selected option
            // has been found. Every path that reaches modifyManifest has set both.
            var finalUser = "";
            var optionselected = "";
            // pin is the manifest XML that modifyManifest loads and rewrites. It must be
            // well-formed XML, or LoadXml throws XmlException.
            var pin = MyApplication.Pin_Getted;
            var comboxOption = MyApplication.OtherInfo;
            // OtherInfo holds option markup. match finds the text between "<OPTION" and "/OPTION"
            // only on a single line and case-sensitively, so lower-case "<option" tags are not
            // found.
            var optionCollection = match(comboxOption,"<OPTION","/OPTION");
            System.Text.RegularExpressions.MatchCollection optionValue;

            // Only the first two options are checked for "selected", case-insensitively.
            if (optionCollection[0].Value.ToLower().Contains("selected"))
            {
                // The second match takes the visible option text between the tag's '>' and the
                // next '<'. For the captured text " value=\"1\" selected>3101 Sales<", the result
                // is "3101 Sales".
                optionValue = match(optionCollection[0].Value, ">", "<");
            }
            else if (optionCollection[1].Value.ToLower().Contains("selected"))
            {
                // The second option is tried only when the first is not selected. optionCollection
                // must hold at least two matches for this check to run, because index 1 is read
                // when the first option is not selected.
                optionValue = match(optionCollection[1].Value, ">", "<");
            }else
            {
                return new List<Database.SelectData>();
            }
            // optionselected is the first text run found between '>' and '<' in the chosen option.
            // Text before any tag or after the last '<' is not included.
            optionselected = optionValue[0].Value;
            // finalUser is the text before the first space, and optionselected is the whole option
            // text. For "3101 Sales", code is "3101" and codename is "3101 Sales". modifyManifest
            // writes them into CDptCde's defaultValue and issExtValue.
            string[] optionselectedArray = optionselected.Split(' ');
            // Split on a single space keeps empty entries, so option text that starts with a space
            // gives an empty finalUser. That empty value is then written as CDptCde's
            // defaultValue.
            finalUser = optionselectedArray[0];
            var manifest = "";
            if (datetime.HasValue)
            {
              // With a date, the range covers that single day and policyNo is left out of the
              // filters. Without a date, the range is today and policyNo fills CAppNo. car and man
              // are passed to modifyManifest as empty strings here.
              manifest = modifyManifest(pin, datetime.Value.ToString("yyyy-MM-dd"), datetime.Value.ToString("yyyy-MM-dd"), finalUser, optionselected, "","", "");
            }
            else
            {
              // policyNo is passed as modifyManifest's polilcy argument, so it is written into
              // CAppNo only when non-empty. Both ends of the range use today's date from the local
              // clock, formatted "yyyy-MM-dd".
              manifest = modifyManifest(pin, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"), finalUser, optionselected, policyNo, "", "");
            }


            // Both lookups need at least one hit, or [0] throws. The "<filters" match returns the
            // filters' attributes and children without the opening "<filters" or the closing tag,
            // so both are written back below.
            MatchCollection matchesfilters = match(manifest, "<filters", "</filters>");
            // The "<dataObjs" match captures the attributes up to the first "/>". This works only
            // while dataObjs is a self-closing element on a single line of the serialized
            // manifest, since '.' stops at a newline.
            System.Text.RegularExpressions.MatchCollection matchesdataobjs = match(manifest, "<dataObjs", "/>");

            var filterXml = matchesfilters[0].Value;
            // dataobjsXml is the text after "<dataObjs" up to the first "/>", such as "
            // pageNo=\"1\" pageSize=\"10\" ", leading space included. It is placed back after
            // type="MULTI_SELECT" below.
            var dataobjsXml = matchesdataobjs[0].Value;
            // dataObjs is rebuilt with type "MULTI_SELECT" placed before the captured attributes.
            // It is closed with "/>" because the match stops at the first "/>".
            var DW_DATA = "<data><dataObjs type=\"MULTI_SELECT\" " + dataobjsXml + "/>" +
                    "<filters "
                    + filterXml
                    + "</filters></data>";


            // This endpoint serves the first page here and, through parse's htmlUrl argument,
            // every later page too, so both use the same address.
            var htmlUrl = "http://"+hostaddr+ "/pcis/policyQueryBizAction_qryUnderwirttenList/actionservice.ai ";
            // Comparing with string.Empty treats null as a given value, so a null argument takes
            // this branch. parse is called here without the filters block, so any later pages are
            // requested with dataObjs only.
            if (policyNo != string.Empty || man != string.Empty || car != string.Empty){//投保单号或者保驾
                // Both values are encoded twice. UrlEncode turns reserved and non-ASCII characters
                // into %xx with lowercase hex, and Escape then turns each of those '%' signs into
                // "%25". So "<data>" is sent as "%253cdata%253e", and the server has to decode it
                // twice. Dropping either step changes what arrives. A space becomes "+" from
                // UrlEncode, and Escape keeps the "+".
                DW_DATA = "ACTION_HANDLE=perform&BEAN_HANDLE=baseAction&BIZ_SYNCH_CONTINUE=false&BIZ_SYNCH_DESC=&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&CODE_TYPE=UTF-8&CUST_DATA=" + Escape(System.Web.HttpUtility.UrlEncode(CUST_DATA, Encoding.UTF8)) + "&DW_DATA=" + Escape(System.Web.HttpUtility.UrlEncode(DW_DATA, Encoding.UTF8)) + "&HELPCONTROLMETHOD=common&SCENE=UNDEFINED&SERVICE_MOTHOD=qryUnderwirttenList&SERVICE_NAME=policyQueryBizAction&SERVICE_TYPE=ACTION_SERVIC";
                // The body is sent already encoded. The response goes straight to parse, where an
                // empty string gives an empty list.
                var jsonResult = httpPost(htmlUrl, DW_DATA);
                return parse(jsonResult, htmlUrl);
            }
            else
            {//时间判断
              // This branch is reached only when policyNo, man and car all equal the empty string.
              // The search then runs on the date range alone.
              if (datetime.HasValue)
              {
                var dateInput = datetime.Value.ToString("yyyy-MM-dd");
                // The body is built the same way as in the branch above. The two branches differ
                // only in what parse receives for the later pages.
                var str = "ACTION_HANDLE=perform&BEAN_HANDLE=baseAction&BIZ_SYNCH_CONTINUE=false&BIZ_SYNCH_DESC=&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&CODE_TYPE=UTF-8&CUST_DATA=" + Escape(System.Web.HttpUtility.UrlEncode(CUST_DATA, Encoding.UTF8)) + "&DW_DATA=" + Escape(System.Web.HttpUtility.UrlEncode(DW_DATA, Encoding.UTF8)) + "&HELPCONTROLMETHOD=common&SCENE=UNDEFINED&SERVICE_MOTHOD=qryUnderwirttenList&SERVICE_NAME=policyQueryBizAction&SERVICE_TYPE=ACTION_SERVIC";
                var jsonResult = httpPost(htmlUrl, str);
                // The filters block is passed on so that pages 2 onward are requested with the
                // same filters as page 1.
                return parse(jsonResult, htmlUrl, "<filters " + filterXml + "</filters>");
              }
              else
              {
                // With no search text and no date, nothing is sent and the caller gets an empty
                // list.
                return new List<Database.SelectData>();//这种情况不触发搜索
              }
            }

        }

        
        /// <summary>
        /// Expects a JSON object whose "DATA" array holds, at index 0, an XML string with a
        /// dataObjs element carrying pageCount. An empty string gives an empty list without any
        /// parsing. Page 1 rows come from jsonResult. Pages 2 to pageCount are fetched here by
        /// reposting with pageNo changed and param appended after dataObjs. For each row, CAppNo,
        /// CPlyNo, CPlateNo, CProdNo and TAppTm are copied. A missing attribute leaves its field at
        /// the default, and a repeated one keeps the last value.
        /// </summary>
        public static List<Database.SelectData> parse(string jsonResult, string htmlUrl, string param="")
        {
          var ls = new List<Database.SelectData>();
          // Only an exact empty string skips parsing. Whitespace or any other text goes on to
          // JObject.Parse.
          if (!jsonResult.Equals(String.Empty))
          {
            // Same CUST_DATA as GetPolicyNo uses, so the later pages repeat the first request
            // apart from pageNo.
            string CUST_DATA = "sysCde=POLY_AUTO###appType=A";
            // JObject.Parse requires the text to be a JSON object. An array, an HTML page or
            // malformed text throws JsonReaderException, and parse propagates it to its caller.
            JObject jsonResultOBJ = JObject.Parse(jsonResult);

            var xmldoc = new XmlDocument();
            // ToString on a JSON string token returns the string's value without quotes, and
            // LoadXml then parses that value as XML. DATA must be an array with at least one
            // element.
            xmldoc.LoadXml(jsonResultOBJ["DATA"][0].ToString());//这是个字符串
            // dataobjs is the first dataObjs element in document order. Its pageCount decides how
            // many pages are fetched, and its pageNo attribute is changed in place for each later
            // page.
            XmlNode dataobjs = xmldoc.SelectSingleNode("//dataObjs");
            // "//dataObj" finds row elements at any depth in the document, and each match becomes
            // one SelectData in the list.
            XmlNodeList nodedataobjs = xmldoc.SelectNodes("//dataObj");
            // A missing pageCount attribute throws NullReferenceException, and a non-numeric one
            // throws FormatException in int.Parse.
            var xmlbody = dataobjs.Attributes["pageCount"].Value;

            // pageCount is parsed before the rows are checked, so even a reply whose first page is
            // empty must carry a numeric pageCount.
            int iPageCount = int.Parse(xmlbody);
            // pageCount is acted on only when page 1 has rows. An empty first page ends the search
            // with no further requests.
            if (nodedataobjs != null && nodedataobjs.Count > 0)
            {
              foreach (XmlNode nodedataobj in nodedataobjs)
              {
                // A new SelectData is made for each row. Any field without a matching attribute
                // keeps the value the type gives it on construction.
                Database.SelectData a = new Database.SelectData();
                // ".//attribute" searches every descendant of the row, so attribute elements
                // nested deeper than one level are read as well.
                XmlNodeList listattributes = nodedataobj.SelectNodes(".//attribute");
                foreach (XmlNode node1 in listattributes)
                {
                  // Names are compared exactly and case-sensitively, so "cappno" would not match.
                  // Each name is tested in its own if, and an attribute element that lacks a name
                  // attribute throws NullReferenceException.
                  if (node1.Attributes["name"].Value.Equals("CAppNo"))
                  {
                    // InnerText joins all the text inside the attribute element and is not
                    // trimmed, unlike the CProdNo value below, so surrounding spaces are kept.
                    a.AppPolicyNo = node1.InnerText;
                  }
                  if (node1.Attributes["name"].Value.Equals("CPlyNo"))
                  {
                    a.PolicyNo = node1.InnerText;
                  }
                  if (node1.Attributes["name"].Value.Equals("CPlateNo"))
                  {
                    a.CarNo = node1.InnerText;
                  }
                  if (node1.Attributes["name"].Value.Equals("CProdNo"))
                  {
                    // Trimming lets " 0360 " count as "0360", so spaces around the product code do
                    // not change the mapping.
                    string ret = node1.InnerText.Trim();
                    // After trimming, "0360" sets InsuranceType to "1". Any other value, including
                    // an empty one, gives "0".
                    if (ret.Equals("0360"))
                    {
                      a.InsuranceType = "1";
                    }
                    else
                    {
                      a.InsuranceType = "0";
                    }
                  }
                  if (node1.Attributes["name"].Value.Equals("TAppTm"))
                  {
                    // The application time is copied as raw text. No date parsing takes place, so
                    // the format is whatever the server sent.
                    a.OperationTime = node1.InnerText;
                  }
                }
                // Rows are added in document order, so the list follows the server's order with
                // page 1 first.
                ls.Add(a);
              }
              // A pageCount of 0 or 1 sends nothing more. A pageCount of 5 sends four more posts,
              // for pages 2, 3, 4 and 5 in order.
              if (iPageCount > 1)
              {
                // Pages are fetched one after another on the calling thread, each followed by a
                // random pause. The call therefore takes at least a second or so for every few
                // pages, and longer when responses are slow.
                for (int i = 2; i <= iPageCount; i++)
                {
                  //修改<dataObjs>的pageNo
                  dataobjs.Attributes["pageNo"].Value = i.ToString();
                  var xmlstring = "<data><dataObjs type=\"MULTI_SELECT\" " + dataobjs.InnerXml + "/>" + param + "</data>";

                  // The later-page body uses the same keys and the same double encoding as
                  // GetPolicyNo's first request. Only the DW_DATA content changes from one page to
                  // the next.
                  var postData = "ACTION_HANDLE=perform&BEAN_HANDLE=baseAction&BIZ_SYNCH_CONTINUE=false&BIZ_SYNCH_DESC=&BIZ_SYNCH_LOCK=&BIZ_SYNCH_MODULE_CODE=&BIZ_SYNCH_NO=&CODE_TYPE=UTF-8&CUST_DATA=" 
                    + Escape(System.Web.HttpUtility.UrlEncode(CUST_DATA, Encoding.UTF8)) 
                    + "&DW_DATA=" + Escape(System.Web.HttpUtility.UrlEncode(xmlstring, Encoding.UTF8)) + "&HELPCONTROLMETHOD=common&SCENE=UNDEFINED&SERVICE_MOTHOD=qryUnderwirttenList&SERVICE_NAME=policyQueryBizAction&SERVICE_TYPE=ACTION_SERVIC";
                  // Each page is a separate request through httpPost with the cookie current at
                  // that moment. A failed page comes back as whatever text the helper returns.
                  var result = httpPost(htmlUrl, postData);

                  // A page whose response is empty is skipped and the loop moves on, so that
                  // page's rows are absent from the list.
                  if (!string.IsNullOrEmpty(result))
                  {
                    XmlDocument xmldocpage = new XmlDocument();
                    // A non-empty response must be a JSON object with a DATA array like page 1's,
                    // or parsing throws. The rows collected so far are then lost along with the
                    // exception.
                    JObject jettttpage = JObject.Parse(result);

                    xmldocpage.LoadXml(jettttpage["DATA"][0].ToString());
                    // Only the rows are read from the later pages. Their pageCount is not
                    // consulted, so the loop bound taken from page 1 stays fixed.
                    XmlNodeList nodedataobjspage = xmldocpage.SelectNodes("//dataObj");
                    // This is the same attribute mapping as for page 1; a change to one must be
                    // made to the other too.
                    foreach (XmlNode nodedataobj in nodedataobjspage)
                    {
                      // Rows from this page are appended after all the rows already collected, so
                      // page order is kept in the list.
                      Database.SelectData a = new Database.SelectData();
                      XmlNodeList listattributes = nodedataobj.SelectNodes(".//attribute");
                      foreach (XmlNode node1 in listattributes)
                      {
                        if (node1.Attributes["name"].Value.Equals("CAppNo"))
                        {
                          a.AppPolicyNo = node1.InnerText;
                        }
                        if (node1.Attributes["name"].Value.Equals("CPlyNo"))
                        {
                          a.PolicyNo = node1.InnerText;
                        }
                        if (node1.Attributes["name"].Value.Equals("CPlateNo"))
                        {
                          a.CarNo = node1.InnerText;
                        }
                        if (node1.Attributes["name"].Value.Equals("CProdNo"))
                        {
                          string ret = node1.InnerText.Trim();
                          if (ret.Equals("0360"))
                          {
                            a.InsuranceType = "1";
                          }
                          else
                          {
                            a.InsuranceType = "0";
                          }
                        }
                        if (node1.Attributes["name"].Value.Equals("TAppTm"))
                        {
                          a.OperationTime = node1.InnerText;
                        }
                      }
                      ls.Add(a);
                    }
                  }

                  // Waits 1 to 999 ms after every page, the last one included, because Next
                  // excludes its upper bound. Seeding from a new Guid keeps Randoms created in
                  // quick succession from sharing the clock-based default seed.
                  Random rd = new Random(Guid.NewGuid().GetHashCode());
                  int iRandom = rd.Next(1, 1000);
                  // Sleep blocks the calling thread for the chosen time. No other work runs on
                  // that thread until the pause ends.
                  System.Threading.Thread.Sleep(iRandom);
                }
              }
            }
          }
          // Returns the rows collected. The list is empty when jsonResult is empty or when page 1
          // has no rows.
          return ls;
        
        }


    /// <summary>
    /// Clears issExtValue on every filter. It then fills in the date range and department, plus the
    /// plate, applicant name and application number when those are non-empty. TAppTmStart,
    /// TAppTmEnd and CDptCde must exist with a defaultValue attribute, or a NullReferenceException
    /// follows. CPlateNo, CAppNme and CAppNo need to exist only when their argument is non-empty.
    /// </summary>
    public static string modifyManifest(string data, string toValue, string endTime, string code, string codename, string polilcy, string car, string man)
    {
      // data must be well-formed XML, or LoadXml throws XmlException before anything is changed.
      var xmldoc = new XmlDocument();
      xmldoc.LoadXml(data);
      // "//filter" finds filter elements at any depth, while the named lookups below use
      // "//filters/filter". A filter outside a filters element is therefore cleared but never
      // filled.
      XmlNodeList filterslist = xmldoc.SelectNodes("//filter");
      foreach (XmlNode filteritem in filterslist)
      {
        XmlElement e = (XmlElement)filteritem;
        // SetAttribute adds issExtValue where it is missing, so every later issExtValue assignment
        // finds the attribute present.
        e.SetAttribute("issExtValue", "");
      }
      // Each lookup returns the first match or null. When a name appears twice, only the first
      // element with that name is updated.
      XmlNode filterFrom = xmldoc.SelectSingleNode("//filters/filter[@name='TAppTmStart']");
      XmlNode filterTo = xmldoc.SelectSingleNode("//filters/filter[@name='TAppTmEnd']");
      // CDptCde is required, unlike the three optional filters below, because both of its
      // attributes are always written.
      XmlNode codeAttr = xmldoc.SelectSingleNode("//filters/filter[@name='CDptCde']");

      XmlNode carNoAttr = xmldoc.SelectSingleNode("//filters/filter[@name='CPlateNo']");
      XmlNode manNoAttr = xmldoc.SelectSingleNode("//filters/filter[@name='CAppNme']");
      XmlNode polilcyNoAttr = xmldoc.SelectSingleNode("//filters/filter[@name='CAppNo']");

      // car, man and polilcy overwrite their filters only when non-empty. Otherwise those filters
      // keep their defaultValue and, after the loop above, have an empty issExtValue.
      if (!string.IsNullOrEmpty(car))
      {
        // Both attributes get the same plate text. issExtValue exists on every filter after the
        // clearing loop, but defaultValue must already be present on the element.
        carNoAttr.Attributes["defaultValue"].Value = car;
        carNoAttr.Attributes["issExtValue"].Value = car;
      }
      if (!string.IsNullOrEmpty(man))
      {
        // The applicant name is written unchanged into both attributes. Any escaping needed inside
        // XML is done when InnerXml serializes the document.
        manNoAttr.Attributes["defaultValue"].Value = man;
        manNoAttr.Attributes["issExtValue"].Value = man;
      }
      if (!string.IsNullOrEmpty(polilcy))
      {
        // The application number goes into CAppNo's two attributes. In GetPolicyNo this happens
        // only on the path without a date, where policyNo is passed here.
        polilcyNoAttr.Attributes["defaultValue"].Value = polilcy;
        polilcyNoAttr.Attributes["issExtValue"].Value = polilcy;
      }
      // Date filters get the same text in both attributes. Only the department differs: code goes
      // to defaultValue and codename to issExtValue.
      filterFrom.Attributes["defaultValue"].Value = toValue;
      filterTo.Attributes["defaultValue"].Value = endTime;
      // In GetPolicyNo, code is the first word of the selected option text, and codename, set
      // below, is the whole text.
      codeAttr.Attributes["defaultValue"].Value = code;
      filterFrom.Attributes["issExtValue"].Value = toValue;
      filterTo.Attributes["issExtValue"].Value = endTime;
      // For the option text "3101 Sales", CDptCde ends with defaultValue "3101" and issExtValue
      // "3101 Sales".
      codeAttr.Attributes["issExtValue"].Value = codename;

      // Returned as serialized XML, which GetPolicyNo then scans with match.
      return xmldoc.InnerXml;
    }

        /// <summary>
        /// Trims first and removes newlines, tabs and "&amp;nbsp;" afterwards, so spaces exposed by
        /// a removal stay. "&amp;nbsp; a" becomes " a". Carriage returns are kept. Null throws.
        /// </summary>
        public static string defBlank(string str)
        {
            // Strings are immutable, so each Replace returns a new string and str itself is
            // unchanged. Tabs and newlines are removed from the middle of the text as well as from
            // its ends.
            return str.Trim().Replace("\n", "").Replace("\t", "").Replace("&nbsp;", "");
        }

        /// <summary>
        /// Returns the shortest text strictly between start and end, with neither delimiter
        /// included. start and end go into the pattern unescaped, so they must hold no regex
        /// metacharacters. '.' does not match '\n', so a match never spans lines. Matching is
        /// case-sensitive.
        /// </summary>
        private static System.Text.RegularExpressions.MatchCollection match(string str, string start, string end)
        {
            // The lookbehind and the lookahead keep start and end out of the match, and ".*?"
            // makes each match stop at the nearest end. Matches do not overlap, so
            // "<a>x</a><a>y</a>" with start "<a>" and end "</a>" gives two matches, "x" and "y".
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("(?<=" + start + ").*?(?=" + end + ")");
            // An empty collection means no pair was found on any line, and reading [0] from it
            // throws ArgumentOutOfRangeException.
            return rg.Matches(str);
        }
    }
}
