/*
 * Hooks into a quote-entry page shown in an embedded browser so that a finished quote is captured
 * as JSON and handed back to the host. GetDataPA checks that the outer document's first frame
 * holds a document with the expected title, runs a JScript block in the outer window, and returns
 * at once; all later work happens inside the page on timers. The script finds the quote-request
 * button after one second and assigns its onclick. The click polls once a second for the success
 * table, then reads the AngularJS scope and form inputs of the frame named main and calls
 * SavePricePA on window.top.myExtension.
 */
using InsuranceHelper.Entity;
using mshtml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Windows.Forms;

using System.Net.Http.Headers;
using System.ServiceModel.Channels;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        /// <summary>
        /// Gives its result only through the injected script, which ends by calling
        /// window.top.myExtension.SavePricePA with the JSON text and the tag 'pa'. In that JSON, sy
        /// and inquiryCvrgManuals appear only when scope.ctrl.isCheckedComm is truthy and jq only
        /// when isCheckedForce is. Whenever anything is sent, inquiryQuotaManual, carInfo,
        /// inquiryTargetManual and exactly five factors are present, and voteInsurance and
        /// recognizee go out with no fields set. Every guard below returns silently. Calling this
        /// again injects another copy; because onclick is assigned rather than added as a listener,
        /// only the latest copy's click handler stays on the button.
        /// </summary>
        private static void GetDataPA(mshtml.HTMLDocument doc)
        {

            // The page content tested below lives in frame 0, so a document with no frames cannot
            // be the quote page. Returning here also keeps framespa.item(0) from being asked for
            // an index the collection does not have.
            if (doc.frames.length < 1)           //访问不到窗体               
            {
                // Returns without injecting anything; the method is void, so to the caller this
                // looks the same as a successful injection.
                return;        //直接out
            }

            // Index 0 of this collection is the same frame the injected script later reads as
            // window.frames[0], because the script runs in this document's own window.
            mshtml.FramesCollection framespa = doc.frames;  //获取第一个窗体集合
            // item takes the index as an object and returns an object; the as cast turns anything
            // that is not an IHTMLWindow2 into null instead of throwing, and the next check relies
            // on that.
            mshtml.IHTMLWindow2 win2pa = framespa.item(0) as mshtml.IHTMLWindow2;   //获取第一个窗体

            #region 获取第一个窗体下的节点
            // Without a window there is no frame document to test, so nothing is injected.
            if (win2pa == null)     //为空
            {
                return;
            }
            #endregion
            // The frame's document is cast the same way, so a document that does not expose
            // HTMLDocument also ends up as null and is rejected by the next test.
            mshtml.HTMLDocument entity = win2pa.document as mshtml.HTMLDocument;   ////获取frame[0]中的document
            // Injection happens only when the frame title equals this literal exactly:
            // string.Equals(string) is ordinal and case-sensitive, so extra spaces or a different
            // page in frame 0 stop it. The null test comes first and || short-circuits, so Equals
            // is never called on a null entity. This title test keeps the script, with its button
            // and table lookups, off every other page loaded into the same frame set.
            if ((entity == null) || (!entity.title.Equals("新增报价")))            //第一层frame的document为空 或者不是主体(原：title!="新增报价")
            {
                // Leaves quietly; a later call, made once the matching page is in frame 0, can
                // still inject the script.
                return;
            }

            // The script runs in the outer window, not in the frame. Inside it, window.frames[0]
            // is therefore the frame checked above, document.all and getElementById('main') are
            // evaluated on the outer document, and window.top is reached from here. The button
            // collection is taken at once, but as a live collection it also holds buttons added
            // during the one-second wait before the label search. Clicking starts a one-second
            // interval that scans every table for the success text and takes the quotation number
            // as the text between the first and second colon. It clears itself only after the
            // first match.
            IHTMLWindow2 windowpa = (doc).parentWindow;
            #region Script脚本
            // Each checked duty key maps to a cover name through codeTable and then to cvrgId
            // through nameCodeTable. Main covers start with excldDeductible 0, and a second pass
            // sets it to 1 on any main cover whose name equals a rider's name minus ' -- 不计免赔'.
            // The '机动车第三者责任保险' amount is multiplied by 10000, so 50 becomes 500000. vehiclePrice
            // and marketDate are the last-but-one and last '/' parts of the selected model text,
            // so 'a/b/P/M' gives P and M. ownerAge subtracts the birthday's first four characters
            // from the date string's last five. Exceptions are caught, and then nothing is sent.
            windowpa.execScript(@"
!function () {
  //获取当前时间
  function getNowFormatDate() {
    var date = new Date();
    var seperator1 = '-';
    var seperator2 = ':';
    var month = date.getMonth() + 1;
    var strDate = date.getDate();
    if (month >= 1 && month <= 9) {
      month = '0' + month;
    }
    if (strDate >= 0 && strDate <= 9) {
      strDate = '0' + strDate;
    }
    var currentdate = date.getFullYear() + seperator1 + month + seperator1 + strDate
      + ' ' + date.getHours() + seperator2 + date.getMinutes()
      + seperator2 + date.getSeconds();
    return currentdate;
  }
  var quotationNo = null;
  var time = null;
  if (window.frames.length == 0) {
    return;
  }
  var doc = window.frames[0].document;
  var btn = null;
  //setTimeout(function(){
  //    btns = doc.getElementsByTagName('button');//1秒后执行
  //},1000);
  var btns = doc.getElementsByTagName('button');
  //1秒后执行
  setTimeout(function () {
    for (var i = 0; i < btns.length; i++) {
      if (btns[i].innerText == '申请报价') {
        btn = btns[i];
        break;
      }
    }
    btn.onclick = function () {
      var t = setInterval(function () {
        var bxtxtable = doc.getElementsByTagName('table');
        if (bxtxtable) {
          for (var i = 0; i < bxtxtable.length; i++) {
            if (bxtxtable[i].innerText.indexOf('申请报价完成并保存报价单成功') != -1) {
              //alert(bxtxtable[i].innerText);
              quotationNo = bxtxtable[i].innerText.split(':')[1];
              time = getNowFormatDate();
              //alert(time);
              sellavelJS();
              clearInterval(t);
              break;
            }
          }
        }
      }, 1000);
      function sellavelJS() {
        //平安保价获取        2018/9/28 by devA
        try {
          var frame = null;
          if (document.all) { // IE 
            frame = window.frames['main'];
          } else { // 标准
            frame = document.getElementById('main').contentWindow;
          }
          var info = new Object();
          // info.sy = null;
          // info.jq = null;

          var inquiryCvrgManuals = [];    // 人工报价自选险别

          var inquiryManual = new Object();        //人工报价的询价单基础信息
          var inquiryTargetManual = new Object();  //人工报价的标的信息
          var inquiryQuotaManual = new Object();  //人工报价汇总表
          var voteInsurance = new Object();    //投保人
          var recognizee = new Object();  //被保人   
          var factors = [];//费率因子

          inquiryManual.lastyearInsuranceCompany = '';//上年投保的保险公司编码
          inquiryManual.insuranceCvrgType = '';//投保险种类型  1 按上年投保2自选

          //商业险明细险种code对照表
          var codeTable = {
            'CV01001': '机动车损失保险',
            'CV27027': '机动车损失保险 -- 不计免赔',
            'CV05002': '机动车第三者责任保险',
            'CV31028': '机动车第三者责任保险 -- 不计免赔',
            'CV09003': '机动车全车盗抢保险',
            'CV41048': '机动车全车盗抢保险 -- 不计免赔',
            'CV13004': '机动车车上人员责任保险(司机)',
            'CV44049': '机动车车上人员责任保险(司机) -- 不计免赔',
            'CV17005': '机动车车上人员责任保险(乘客)',
            'CV44080': '机动车车上人员责任保险(乘客) -- 不计免赔',
            'CV08000': '玻璃单独破碎险',
            'CV17000': '车身划痕损失险',
            'CV56075': '车身划痕损失险 -- 不计免赔',
            'CV18000': '自燃损失险',
            'CV58077': '自燃损失险 -- 不计免赔',
            'CV36041': '发动机涉水损失险',
            'CV60079': '发动机涉水损失险 -- 不计免赔',
            'CV49063': '机动车损失保险无法找到第三方特约险',
            'CV48057': '指定修理厂险',
            'CV24011': '新增加设备损失险',
            'CV57076': '新增加设备损失险 -- 不计免赔',
            'CV06000': '车上货物责任险',
            'CV55073': '车上货物责任险 -- 不计免赔',
            'CV35029': '精神损害抚慰金责任险',
            'CV59078': '精神损害抚慰金责任险 -- 不计免赔',
            'CV23010': '修理期间费用补偿险',
          }

          //bxtx险种-险别编码对照表
          var nameCodeTable = {
            '机动车损失保险': '030006',
            '机动车损失保险 -- 不计免赔': '033102',
            '机动车全车盗抢保险': '030061',
            '机动车全车盗抢保险 -- 不计免赔': '033104',
            '机动车第三者责任保险': '030018',
            '机动车第三者责任保险 -- 不计免赔': '033103',
            '机动车车上人员责任保险(司机)': '030001',
            '机动车车上人员责任保险(司机) -- 不计免赔': '033105',
            '机动车车上人员责任保险(乘客)': '030009',
            '机动车车上人员责任保险(乘客) -- 不计免赔': '033110',
            '车身划痕损失险': '032601',
            '车身划痕损失险 -- 不计免赔': '033106',
            '玻璃单独破碎险': '030004',
            '指定修理厂险': '032618',
            '自燃损失险': '030012',
            '自燃损失险 -- 不计免赔': '033107',
            '发动机涉水损失险': '032608',
            '发动机涉水损失险 -- 不计免赔': '033109',
            '新增加设备损失险': '030021',
            '新增加设备损失险 -- 不计免赔': '033018',
            '车上货物责任险': '033002',
            '车上货物责任险 -- 不计免赔': '033017',
            '精神损害抚慰金责任险': '033004',
            '精神损害抚慰金责任险 -- 不计免赔': '033019',
            '修理期间费用补偿险': '033007',
            '机动车损失保险无法找到第三方特约险': '033008',
          }

          //获取$scope变量
          var element = frame.document.getElementById('c01PlanTable');
          var scope = frame.angular.element(element).scope();
          // window.top.myExtension.SavePrice(JSON.stringify(element));

          //商业险
          if (scope.ctrl.isCheckedComm) {
            info.sy = new Object();
            //解析明细险种
            //window.top.myExtension.SavePrice(JSON.stringify(scope.dutys));
            for (var key in scope.dutys) {
              var item = new Object();
              if (scope.dutys[key].isChecked) {
                // item.cvrgId = key;                                //险别编码
                item.cvrgName = codeTable[key];                             //险种名
                item.cvrgId = nameCodeTable[item.cvrgName];                                //险别编码
                item.insId = '';        //保险公司编码
                item.cvrgPrem = scope.dutys[key].showTotalActualPremium;     //保费

                if (item.cvrgName == '玻璃单独破碎险') {
                  //0国产  1进口  sellavel  国产1 进口2   by devA
                  item.glsType = $(frame.document).find('input[type=\'radio\'][ng-model=\'model.seats\']:checked').val() == '0' ? 1 : 2;
                }

                if (codeTable[key].search(' -- 不计免赔') == -1) {    //主险
                  if (item.cvrgName == '机动车车上人员责任保险(乘客)') {
                    item.excldDeductible = 0;
                    item.cvrgAmountOne = scope.dutys[key].insuredAmount;   //座位保额
                  } else {
                    item.excldDeductible = 0;
                    item.cvrgAmount = scope.dutys[key].insuredAmount;    //保额
                    if (item.cvrgName == '机动车第三者责任保险') {  //三者险保额单位是万元 
                      item.cvrgAmount = item.cvrgAmount * 10000;
                    }
                  }
                }
                inquiryCvrgManuals.push(item);
              }
            }
            //排序 升序
            // var asc = function (x, y) {
            //     return (x['No'] > y['No']) ? 1 : -1
            // }
            // info.sy.list = list.sort(asc);                               //明细险种
            for (var i = 0; i < inquiryCvrgManuals.length; i++) {
              var cvrgName = inquiryCvrgManuals[i].cvrgName;
              if (cvrgName.search(' -- 不计免赔') > 0) {    //找到不计免赔险种
                var index = cvrgName.search(' -- 不计免赔');
                var cName = cvrgName.substring(0, index);
                for (var j = 0; j < inquiryCvrgManuals.length; j++) { //主险
                  if (inquiryCvrgManuals[j].cvrgName == cName) {
                    inquiryCvrgManuals[j].excldDeductible = 1;
                  }
                }
              }
            }
            info.sy.totalStandardPremium = scope.base.c01BaseInfo.totalStandardPremium;    //商业险标准保费
            info.sy.premium = scope.base.c01BaseInfo.totalActualPremium;   //商业险保费
            inquiryManual.vciInsuranceBgnDate = scope.base.c01BaseInfo.insuranceBeginTime;   //商业险起保日期
            inquiryManual.vciInsuranceEndDate = scope.base.c01BaseInfo.insuranceEndTime;           //商业险止保日期
            info.sy.totalDiscountCommercial = scope.base.c01BaseInfo.totalDiscountCommercial;  //商险合计折扣

            // info.sy.isCheckedAcc = scope.ctrl.isCheckedAcc; //驾意险
            // info.sy.displayTypeCode = scope.data.accInfoList;//驾意险险种

            // info.sy.isCheckedPro = scope.ctrl.isCheckedPro; //财产险
            // info.sy.isCheckedPro = scope.data.proInfoList; //财产险险种

            info.inquiryCvrgManuals = inquiryCvrgManuals;
          }
          inquiryQuotaManual.insId = ''; //保险公司编码
          inquiryQuotaManual.totalPrm = scope.base.totalAmount; //总合计保费
          inquiryQuotaManual.taxPrm = scope.vehicleTaxInfo.totalTaxMoney;    //交强险车船税
          inquiryQuotaManual.tciPrm = scope.base.c51BaseInfo.totalActualPremium;   //交强险保费
          inquiryQuotaManual.vciPrm = scope.base.c01BaseInfo.totalActualPremium;//商业险保费
          inquiryQuotaManual.discount = scope.base.c01BaseInfo.totalDiscountCommercial;  //商险合计折扣

          //获取商业商业险费率因子
          for (var m = 0; m < 5; m++) {
            var factor = {};
            if (m == 0) {
              factor.factorname = '车损险绝对免赔额系数';
            }
            if (m == 1) {
              factor.factorname = '无赔款优待系数';
            }
            if (m == 2) {
              factor.factorname = '交通违法系数';
            }
            if (m == 3) {
              factor.factorname = '渠道系数';
            }
            if (m == 4) {
              factor.factorname = '自主核保系数';
            }
            //factor.factorValueName = $(frame.document.getElementById('commercail_factor_content')).find('span[ng-bind=\'comm.factorList[' + m + '].factorValueName\']').val();
            //factor.factorRatioCOM = $(frame.document).find('span[ng-bind=\'comm.factorList[1].factorRatioCOM\']').val();
            //info.carInfo.personnelName = $(frame.document).find('input[ng-model=\'personnelInfo.personnelName\']').val(); //行驶证车主姓名
            factor.factorValueName = scope.comm.factorList[m].factorValueName;
            factor.factorRatioCOM = scope.comm.factorList[m].factorRatioCOM;
            factors[m] = factor;
          }

          //交强险
          if (scope.ctrl.isCheckedForce) {
            info.jq = new Object();
            info.jq.premium = scope.base.c51BaseInfo.totalActualPremium;   //交强险保费
            // info.jq.vehicleTax = scope.vehicleTaxInfo.totalTaxMoney;    //交强险车船税
            inquiryManual.tciInsuranceBgnDate = scope.base.c51BaseInfo.insuranceBeginTime;   //交强险起保日期
            inquiryManual.tciInsuranceEndDate = scope.base.c51BaseInfo.insuranceEndTime;     //交强险止保日期

            // if(scope.vehicleTaxInfo.isNeedAddTax == '01'){
            //     info.jq.isNeedAddTax = scope.vehicleTaxInfo.isNeedAddTax;   //需要补税
            // }
            // //5免税 1缴税 3减税  4已完税  2拒缴  
            // info.jq.taxType = scope.vehicleTaxInfo.taxType;    //纳税类型
            // info.jq.payTaxNo = scope.vehicleTaxInfo.payTaxNo;  //完税凭证号,减免税凭证号
            // info.jq.taxOrg = scope.vehicleTaxInfo.taxOrg;    //开具税务机关
            // info.jq.lastTaxYear = scope.vehicleTaxInfo.lastTaxYear;    //前次纳税年度
            // info.jq.lastForcePlanEndDate = scope.vehicleTaxInfo.lastForcePlanEndDate;   //前次交强险止期
            // info.jq.taxYearAmount = scope.vehicleTaxInfo.taxYearAmount;  //年单位税额
            // info.jq.taxPayMonth = scope.vehicleTaxInfo.taxPayMonth;    //应交税月份数
            // info.jq.taxCalcUnit =scope.vehicleTaxInfo.taxCalcUnit; //计税单位
            // info.jq.currentYearPay = scope.vehicleTaxInfo.currentYearPay; //当年应缴(元)
            info.jq.taxPayerId = scope.vehicleTaxInfo.taxPayerId;  //纳税人识别号
            info.jq.hasDutyAccidentRecordRatio = scope.c51Peccancy.hasDutyAccidentRecordRatio;//有责事故记录系数
            info.jq.forcePeccancyRecordRatio = scope.c51Peccancy.forcePeccancyRecordRatio;//交通违法行为系数

            // info.jq.taxPayerName = scope.vehicleTaxInfo.taxPayerName; //纳税人名称
            // info.jq.lastYearPay = scope.vehicleTaxInfo.lastYearPay; //往年补缴(元)
            // info.jq.delayPayMoney = scope.vehicleTaxInfo.delayPayMoney;   //滞纳金

            // info.jq.deductionDueCode = scope.vehicleTaxInfo.deductionDueCode;   //减免税原因
            // info.jq.deductionDueType = scope.vehicleTaxInfo.deductionDueType;   //减免税方案
            // info.jq.deductionDueProportion = scope.vehicleTaxInfo.deductionDueProportion; //减免比例
            // info.jq.deduction = scope.vehicleTaxInfo.deduction;  //减免金额

            // //天津车
            // info.jq.isChangeArea = scope.vehicleTaxInfo.isChangeArea;   // 是否转籍车辆  0否 1是
            // info.jq.isTaxed = scope.vehicleTaxInfo.isTaxed;    //转籍车辆是否已完税   0未完税  1已完税
            // info.jq.changeAreaDate = scope.vehicleTaxInfo.changeAreaDate; //转籍时间
            // info.jq.payTaxDate = scope.vehicleTaxInfo.payTaxDate;  //完税时间
            // info.jq.preVehicleLicenceCode = scope.vehicleTaxInfo.preVehicleLicenceCode;  //原号牌号码
            // info.jq.taxInvoiceNoTypeCode = scope.vehicleTaxInfo.taxInvoiceNoTypeCode;   //税票号码类型
            // info.jq.taxInvoiceNo = scope.vehicleTaxInfo.taxInvoiceNo;   //税票号
            // info.jq.taxPeriod = scope.vehicleTaxInfo.taxPeriod;   //税款所属期
            // info.jq.taxOrgCode = scope.vehicleTaxInfo.taxOrgCode;   //所属税务机关
            // info.jq.vehicleSettleAreaCode = scope.vehicleTaxInfo.vehicleSettleAreaCode;   //车辆落户地址
            // info.jq.streetCode = scope.vehicleTaxInfo.streetCode;   //街道乡镇
            // info.jq.mobileTelephone = scope.base.ownerDriver.mobileTelephone;   //行驶证车主手机
            // info.jq.fuelType = scope.vehicleTaxInfo.fuelType;   //燃料种类
            // info.jq.communicationAddress = scope.base.ownerDriver.addressIndividualCountry + scope.base.ownerDriver.addressIndividualProvince 
            // + scope.base.ownerDriver.addressIndividualCity + scope.base.ownerDriver.addressIndividualCounty
            // + scope.base.ownerDriver.communicationAddress;   //行驶证车主地址 国 省 市 县区 街道
            // info.jq.mobileTelephone = scope.base.ownerDriver.mobileTelephone;   //行驶证车主手机
            // info.jq.postCode = scope.base.ownerDriver.postCode;    //行驶证车主邮编


          }

          //行驶证车主栏信息
          info.carInfo = new Object();        //车辆和车主信息
          var OwnerDriverCtrl = frame.document.getElementById('ownerDriverInfoDiv');
          var carMan = frame.angular.element(OwnerDriverCtrl).scope();
          info.carInfo.personnelName = carMan.personnelInfo.personnelName;
          info.carInfo.personnelName = $(frame.document).find('input[ng-model=\'personnelInfo.personnelName\']').val(); //行驶证车主姓名
          // info.carInfo.certificateTypeCode = $(frame.document).find('input[ng-model='personnelInfo.certificateTypeCode']').val(); //行驶证车主证件类型
          // info.carInfo.certificateNo = $(frame.document).find('input[ng-model='personnelInfo.certificateTypeNo']').val();//行驶证车主证件号码
          info.carInfo.sexCode = $(frame.document).find('input[ng-model=\'personnelInfo.sexCode\']:checked').val(); //性别 F女 M男
          info.carInfo.birthday = $(frame.document).find('input[ng-model=\'personnelInfo.birthday\']').val(); //行驶证车主出生日期
          // info.carInfo.nationality= $(frame.document).find('input[ng-model='personnelInfo.nationality']').val();  //国籍
          // info.carInfo.professionCode1= $(frame.document).find('input[ng-model='personnelInfo.professionCode1']').val();  //职业类型1
          // info.carInfo.professionCode2= $(frame.document).find('input[ng-model='personnelInfo.professionCode2']').val();  //职业类型2
          // info.carInfo.professionCode= $(frame.document).find('input[ng-model='personnelInfo.professionCode']').val();    //职业类型

          //车辆信息
          inquiryTargetManual.plateNo = scope.veh.vehicleLicenceCode;   //车牌号
          inquiryManual.plateNo = scope.veh.vehicleLicenceCode;   //车牌号
          inquiryTargetManual.frmNo = scope.veh.vehicleFrameNo; //车架号
          inquiryTargetManual.engNo = scope.veh.engineNo; //发动机号
          //inquiryTargetManual.modelCodeType = 'A'; //车型精友库标志，A套，B套
          //inquiryTargetManual.modelCde = $(frame.document).find('input[ng-model=\'ext.brand\']').val();//精友车型编码  (车型编码)
          //inquiryTargetManual.usageAttribute = $(frame.document).find('div[ng-bind=\'usageAttribute\']').val();//使用性质
          //alert(inquiryTargetManual.usageAttribute);
          inquiryTargetManual.fstRegNo = scope.veh.firstRegisterDate; //初登日期
          inquiryTargetManual.ownerName = $(frame.document).find('input[ng-model=\'personnelInfo.personnelName\']').val();//车主姓名
          inquiryTargetManual.vehicleName = $(frame.document).find('select[id=\'autoModelCode\'][ng-model=\'veh.autoModelCode\'] option:selected').text();   //车型名称 (厂牌车型)
          inquiryTargetManual.showCirAutoModelCode = scope.ctrl.showCirAutoModelCode;//平台车型代码
          inquiryTargetManual.seatNum = scope.veh.vehicleSeats; //核定座位数
          inquiryTargetManual.displacement = scope.veh.exhaustCapability; //排量
          //inquiryTargetManual.areaCode = '';  //行驶区域 投保区域
          inquiryTargetManual.vehiclePrice = inquiryTargetManual.vehicleName.split('/')[inquiryTargetManual.vehicleName.split('/').length - 2]; //新车购置价
          inquiryTargetManual.newVehicleFlag = '0';       //默认旧车
          if (scope.veh.vehicleLicenceCode.indexOf('*') >= 0) { //新车车牌号包含*
            inquiryTargetManual.newVehicleFlag = '1';   //新车标识   1新车   0旧车
          }
          inquiryTargetManual.chgOwnerFlag = '0'; //默认非过户车
          if (scope.veh.transferDate != '') {   //是过户车
            inquiryTargetManual.chgOwnerFlag = '1'; //是否过户车   1是  0否
            inquiryTargetManual.chgOwnerDate = scope.veh.transferDate; //  过户日期
          }
          //inquiryTargetManual.drivingReg = '';    //指定行驶区域
          //inquiryTargetManual.remark = '';    //备注
          //inquiryTargetManual.serialNumber = '';  //序列号
          inquiryTargetManual.ownerCertNo = $(frame.document).find('input[ng-model=\'personnelInfo.certificateTypeNo\']').val();//行驶证车主证件号码
          inquiryTargetManual.ownerBirthday = $(frame.document).find('input[ng-model=\'personnelInfo.birthday\']').val(); //行驶证车主出生日期
          inquiryTargetManual.ownerSex = $(frame.document).find('input[ng-model=\'personnelInfo.sexCode\']:checked').val() == 'M' ? 1 : 2; //性别  1-男士 2-女士   (F女 M男)
          //车主年龄
          var date = new Date() + '';
          inquiryTargetManual.ownerAge = date.substring(date.length - 5, date.length) - ($(frame.document).find('input[ng-model=\'personnelInfo.birthday\']').val().substring(0, 4));
          inquiryTargetManual.marketDate = inquiryTargetManual.vehicleName.split('/')[inquiryTargetManual.vehicleName.split('/').length - 1];//年款
          inquiryTargetManual.ton = scope.veh.vehicleTonnages; //核定载质量(吨)
          //inquiryTargetManual.vhlUsageCode = '';//车辆使用性质+车辆用途:t_base使用性质细分
          inquiryTargetManual.certfCdeType = $(frame.document).find('input[ng-model=\'personnelInfo.certificateTypeCode\']').val();//证件类型

          info.carInfo.vehicleClassCode = scope.veh.vehicleClassCode; //车辆种类
          // info.carInfo.vehicleTypeCode = scope.veh.vehicleTypeCode;    /这个不知道是什么,没用到
          // info.carInfo.vehicleTypeDetailCode = scope.veh.vehicleTypeDetailCode; //这个不知道是什么,没用到
          // info.carInfo.energyType = scope.veh.energyType; //能源类型
          // info.carInfo.vehicleTonnages = 
          // info.carInfo.wholeWeight = scope.veh.wholeWeight; //整备质量(吨)
          // info.carInfo.power = scope.veh.power;       //功率
          // info.carInfo.ownerVehicleTypeCode = scope.veh.ownerVehicleTypeCode; //行驶证车辆类型
          // info.carInfo.licenceTypeCode = scope.veh.licenceTypeCode; //号牌种类
          // info.carInfo.specialCarFlag = scope.veh.specialCarFlag; //特殊车投保标志
          // info.carInfo.isAbnormalCar = scope.veh.isAbnormalCar; //异形车辆
          // info.carInfo.specialCarLicenseChoice = scope.veh.specialCarLicenseChoice;//特殊车辆上牌选择

          //其他定价信息
          // info.noDamageYears = scope.base.c51ExtendInfo.noDamageYears   //跨省首年投保未出险证明年数-交强险,商业险
          // if(scope.base.c01ExtendInfo.offerPoliceCertificateFlag){
          //     info.offerPoliceCertificateFlag = scope.base.c01ExtendInfo.offerPoliceCertificateFlag  //已提供无违章证明
          // }
          // if(scope.ctrl.isOfferLastPolicy){
          //     info.isOfferLastPolicy = scope.ctrl.isOfferLastPolicy;    //已提供上年商业险保单
          // }

          //voteInsurance 投保人信息  投保人默认车主
          //voteInsurance.customerName = $(frame.document).find('input[ng-model=\'personnelInfo.personnelName\']').val();  //投保人姓名
          //voteInsurance.customerCardId = $(frame.document).find('input[ng-model=\'personnelInfo.certificateTypeNo\']').val(); //投保人证件号码
          //voteInsurance.customerType = '1';  //身份类型 1投保人,2被保人
          //voteInsurance.isVhlOwner = '1'; //是否同车主 1是,0否
          // voteInsurance.certfCdeType = $(frame.document).find('input[ng-model='personnelInfo.certificateTypeCode']').val(); //证件类型
          // alert($(frame.document).find('input[ng-model='personnelInfo.certificateTypeCode']:selected').val());
          //voteInsurance.certfCdeType = '0';   //证件类型  默认身份证0
          //voteInsurance.tel = ''; //投保人电话号码 联系方式
          //voteInsurance.proCode = ''; //投保人地址 -省
          //voteInsurance.cityCode = ''; //投保人地址 -市
          //voteInsurance.linkAddress = ''; //投保人详细地址地址 -县/区


          // recognizee 被保人信息
          //recognizee.customerName = $(frame.document).find('input[ng-model=\'personnelInfo.personnelName\']').val();  //被保人姓名
          //recognizee.customerCardId = $(frame.document).find('input[ng-model=\'personnelInfo.certificateTypeNo\']').val(); //被保人证件号码
          //recognizee.customerType = '2';  //身份类型 1投保人,2被保人
          //recognizee.isVhlOwner = '1'; //是否同车主 1是,0否     默认是
          //recognizee.certfCdeType = '0'; //证件类型 0身份证
          //recognizee.tel = $(frame.document).find('input[ng-model=\'personnelInfo.linkmodeNum\']').val(); //被保人电话号码 联系方式
          //recognizee.proCode = $(frame.document).find('input[ng-model=\'personnelInfo.province\']').val(); //被保人地址 -省
          //recognizee.cityCode = $(frame.document).find('input[ng-model=\'personnelInfo.city\']').val(); //被保人地址 -市
          //recognizee.linkAddress = $(frame.document).find('input[ng-model=\'personnelInfo.county\']').val(); //被保人详细地址地址 -县/区
          //以下为被保人其他信息
          // info.sameAsText = $(frame.document).find('input[ng-model='personnelInfo.sameAsText']').val();  //被保人姓名
          // info.personnelFlag = $(frame.document).find('input[ng-model='personnelInfo.personnelFlag']').val(); //客户类型 - 1个人 2团体
          // info.personnelName = $(frame.document).find('input[ng-model='personnelInfo.personnelName']').val(); //被保人姓名
          // info.sexCode = $(frame.document).find('input[ng-model='personnelInfo.sexCode']').val(); //被保人性别
          // info.linkmodeType = $(frame.document).find('input[ng-model='personnelInfo.linkmodeType']').val(); //被保人联系方式类型  固话  手机        
          // info.email = $(frame.document).find('input[ng-model='personnelInfo.email']').val(); //被保人联系email
          // info.country = $(frame.document).find('input[ng-model='personnelInfo.country']').val(); //被保人地址 -国
          // info.communicationAddress = $(frame.document).find('input[ng-model='personnelInfo.communicationAddress']').val(); //被保人地址 -邮编
          // info.beneficiaryName = $(frame.document).find('input[ng-model='personnelInfo.beneficiaryName']').val(); //受益人

          //整单折扣
          // info.suwRatioAdjustDiscount = scope.suwRatioAdjustInfo.suwRatioAdjustDiscount;    
          //核保系数
          // info.suwRatioCurrent = scope.suwRatioAdjustInfo.suwRatioCurrent;
          //询价单号
          info.quotationNo = quotationNo;
          //info.quotationNo = frame.document.getElementById('mainContent').getElementsByTagName('div')[1].getElementsByTagName('span')[0].innerHTML;


          //特约及争议解决方式
          // info.disputedSettleModeCode = scope.base.baseInfo.disputedSettleModeCode; // 1诉讼  2仲裁
          info.inquiryManual = inquiryManual;
          info.inquiryTargetManual = inquiryTargetManual;
          info.inquiryQuotaManual = inquiryQuotaManual;
          info.voteInsurance = voteInsurance;
          info.recognizee = recognizee;
          info.factors = factors;
          //alert(JSON.stringify(info));
          //$(frame.document).find('input[type='text']:eq(0)').val(JSON.stringify(info))
          if (document.all) {
            //alert(JSON.stringify(info));
            window.top.myExtension.SavePricePA(JSON.stringify(info),'pa');
          }
          //window.top.myExtension.SavePrice(decodeUnicode(JSON.stringify(info)));
          else {
            //alert(JSON.stringify(info));
            window.top.myExtension.SavePricePA(JSON.stringify(info),'pa');
          }



        } catch (e) {
          return null;
        }


        function decodeUnicode(str) {
          str = str.replace(/\\/g, '%');
          return unescape(str);
        }
      }
    }
  }, 1000);
}();
", "JScript");
            #endregion
        }
    }
}
