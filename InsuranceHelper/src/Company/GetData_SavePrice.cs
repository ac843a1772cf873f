/*
 * Captures motor-insurance quotes from insurer pages shown in an embedded browser and hands them
 * to the host application. Each entry point takes the loaded document and tests its URL, frame
 * nesting, element IDs or page title. It returns early on any mismatch, so a script is injected
 * only after every test passes. The injected JScript waits on a timer and hooks the page's premium
 * button. When a premium is present, it builds one info object with the same six parts for both
 * insurers and passes its JSON to window.top.myExtension.SavePricePA. GetDataZBTF walks the same
 * frame path as GetDataZBTF_1 and calls it for the update page before running its own checks.
 */
using System;
using System.Linq;
using mshtml;
using System.Windows.Forms;

namespace InsuranceHelper.Company
{
    /// <summary>
    /// Holds the page-capture entry points. Each method checks that the embedded browser is showing
    /// the expected insurer page, then injects a JScript block into that page's window. Scraped
    /// quotes go back to the host through window.top.myExtension.SavePricePA. The second argument
    /// tags the source: 'tpy' for the Pacific page and 'zbtf' for the PICC page.
    /// </summary>
    class GetData_SavePrice
    {
        #region 保价获取

        /// <summary>
        /// 太平洋保价获取
        /// </summary>
        public static void GetDataXTPY(mshtml.HTMLDocument doc)
        {
            // The URL filter runs first, so every other document loaded in the browser is ignored
            // before any DOM lookup. Contains is an ordinal substring match, so query strings and
            // fragments after the path still pass.
            if (!doc.url.Contains("issue.cpic.com.cn/ecar/view/portal/page/car_insurance")) //限制url地址
                return;
            // The quote number element is required. The script posts its innerHTML as quotationNo
            // to all three queries, so without it nothing can be fetched.
            if (null == doc.getElementById("billCode")) //此报价单号的id
            {
                // Returning here leaves the page with no injected script. The script reads
                // billCode.innerHTML twice, once for the request parameters and once when filling
                // inquiryManual, and it never tests the element itself. This check is what ensures
                // the element exists when injection happens.
                return;
            }
            // The calculate-premium button is where the capture handler is attached. If it is
            // absent there is nothing to hook, so nothing is injected.
            if (null == doc.getElementById("premiumTrial")) //计算保费按钮
            {
                // This test covers only the button. The script also looks up questionList as soon
                // as it runs, and totalPremium when the handler fires. Neither is checked here,
                // and both are read from the page at those moments rather than now.
                return;
            }

            // The script runs in the page's own window. This gives it the page's jQuery ($), its
            // showLoading/hideLoading/dialogs helpers and the host bridge on window.top.
            IHTMLWindow2 script = doc.parentWindow;
            // After 1000 ms the script assigns its handler to premiumTrial. When the totalPremium
            // text is empty, the handler re-assigns itself and stops. Otherwise three posts run
            // with async false, so queryByQuotationNo fills the owner fields before
            // queryClauseInfo compares the holder and insured with them and sends the result. The
            // birthday comes from certNo: digits '19850312' after position 6 give '1985-03-12'.
            // Age is the number in the last five characters of the date string minus the birth
            // year; for ' 2019' that is 2019 − 1985 = 34. A rider applies to a main cover when the
            // rider's table name contains the main cover's name.
            script.execScript(@"
//太平洋快速报价页面保价获取        2018-11-30 by dev1
!function ins_getPrice() {
  var Sellavel_Btn = document.getElementById('premiumTrial');
  var Sellavel_questionList=document.getElementById('questionList').nextElementSibling;
  setTimeout(function () {
    if (Sellavel_Btn) {
      Sellavel_Btn.onclick = SavePrice_sellavel;
      function SavePrice_sellavel() {
        var Sellavel_totalPremium = document.getElementById('totalPremium').innerText;
        if(Sellavel_questionList){
          Sellavel_questionListA=Sellavel_questionList.firstElementChild;
          Sellavel_questionListA.onclick=SavePrice_sellavel;
        }
        if (!Sellavel_totalPremium) {
          Sellavel_Btn.onclick = SavePrice_sellavel;
          return;
        }
        else {
          try {
            //此代码来自于太平洋页面原方法名cpic_ajax, 仅仅把异步操作改为同步
            function cpic_ajax_zxcl(opts, show, hide) {
              var url = '../../../../' + opts.url;
              $.ajax({
                type: 'post',
                url: url,
                data: JSON.stringify(opts.data),
                dataType: 'json',
                cache: false,
                contentType: 'application/json;charset=utf-8',
                async: false,
                beforeSend: function () {
                  if (show)
                    showLoading();
                },
                complete: function () {
                  if (!hide)
                    hideLoading();
                },
                success: function (response) {
                  if (response.message.code == 'success') {
                    opts.success(response);
                  } else {
                    dialogs.error(response.message.message, '请求出错啦！');
                  }
                }, error: function (xmlHttpRequest, textStatus, errorThrow) {
                  try {
                    if (!xmlHttpRequest.status || !xmlHttpRequest.responseText) {
                      return;
                    }

                    var resp = strToJson(xmlHttpRequest.responseText);
                    if (resp.errCode == '99' || xmlHttpRequest.status == 401) {
                      dialogs.warning('用户未登录或会话已过期，请重新登录！', errorTittle, ['confirm'], function () {
                        window.location.href = '../../../../j_spring_security_logout';
                      });
                    }
                    else {
                      dialogs.warning('请求出错啦，请稍候再试！', errorTittle);
                    }
                  } catch (err) {
                    dialogs.warning('请求出错啦，请稍候再试！', errorTittle);
                  }
                }
              });
            }

            //商业险明细险种code对照表
            var codeTable = {
              'DAMAGELOSSCOVERAGE': '机动车损失保险',
              'DAMAGELOSSEXEMPTDEDUCTIBLESPECIALCLAUSE': '机动车损失保险 -- 不计免赔',
              'THIRDPARTYLIABILITYCOVERAGE': '机动车第三者责任保险',
              'THIRDPARTYLIABILITYEXEMPTDEDUCTIBLESPECIALCLAUSE': '机动车第三者责任保险 -- 不计免赔',
              'INCARDRIVERLIABILITYCOVERAGE': '机动车车上人员责任保险(司机)',
              'INCARDRIVERLIABILITYEXEMPTDEDUCTIBLESPECIALCLAUSE': '机动车车上人员责任保险(司机) -- 不计免赔',
              'INCARPASSENGERLIABILITYCOVERAGE': '机动车车上人员责任保险(乘客)',
              'INCARPASSENGERLIABILITYEXEMPTDEDUCTIBLESPECIALCLAUSE': '机动车车上人员责任保险(乘客) -- 不计免赔',
              'THEFTCOVERAGE': '机动车全车盗抢保险',
              'THEFTCOVERAGEEXEMPTDEDUCTIBLESPECIALCLAUSE': '机动车全车盗抢保险 -- 不计免赔',
              'GLASSBROKENCOVERAGE': '玻璃单独破碎险',
              'SELFIGNITECOVERAGE': '自燃损失险',
              'SELFIGNITEEXEMPTDEDUCTIBLESPECIALCLAUSE': '自燃损失险 -- 不计免赔',
              'CARBODYPAINTCOVERAGE': '车身划痕损失险',
              'CARBODYPAINTEXEMPTDEDUCTIBLESPECIALCLAUSE': '车身划痕损失险 -- 不计免赔',
              'PADDLEDAMAGECOVERAGE': '发动机涉水损失险',
              'PADDLEDAMAGEEXEMPTDEDUCTIBLESPECIALCLAUSE': '发动机涉水损失险 -- 不计免赔',
              'NEWEQUIPMENTCOVERAGE': '新增加设备损失险',
              'NEWEQUIPMENTEXEMPTDEDUCTIBLESPECIALCLAUSE': '新增加设备损失险 -- 不计免赔',
              'CARGOINCARLIABILITYCOVERAGE': '车上货物责任险',
              'CARGOINCARLIABILITYEXEMPTDEDUCTIBLESPECIALCLAUSE': '车上货物责任险 -- 不计免赔',
              'SPIRITDAMAGELIABILITYCOVERAGE': '精神损害抚慰金责任险',
              'SPIRITDAMAGELIABILITYEXEMPTDEDUCTIBLESPECIALCLAUSE': '精神损害抚慰金责任险 -- 不计免赔',
              'REPAIRPERIODCOMPENSATIONSPECIALCLAUSE': '修理期间费用补偿险',
              'APPOINTEDREPAIRFACTORYSPECIALCLAUSE': '指定修理厂险',
              'DAMAGELOSSCANNOTFINDTHIRDSPECIALCOVERAGE': '机动车损失保险无法找到第三方特约险',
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

            // var inquiryManual = new Object();      //人工报价的询价单基础信息 
            // var inquiryTargetManual = new Object(); //人工报价的标的信息
            // var inquiryCvrgManuals = [];   // 人工报价自选险别
            // var inquiryQuotaManual = new Object();//人工报价汇总表
            // var voteInsurance = new Object();   //投保人
            // var recognizee = new Object();  //被保人

            var info = new Object();
            info.inquiryManual = new Object(); //人工报价的询价单基础信息
            info.inquiryTargetManual = new Object();//人工报价的标的信息
            info.inquiryCvrgManuals = [];  //人工报价自选险别
            info.inquiryQuotaManual = new Object(); //人工报价汇总表
            info.voteInsurance = new Object();//投保人
            info.recognizee = new Object();//被保人

            var billCode = document.getElementById('billCode');
            var params = {
              'meta': {},
              'redata': { 'quotationNo': billCode.innerHTML }
            };

            function queryByQuotationNo() {
              cpic_ajax_zxcl({
                url: 'ecar/queryByQuotationNo', //车辆信息
                data: params,
                success: function (response) {
                  info.inquiryManual.sellavel_billCode=billCode.innerHTML;
                  info.inquiryManual.plateNo = response.result.ecarVo.plateNo; //车牌号
                  info.inquiryManual.plateType = response.result.ecarVo.plateType; //号牌类型
                  info.inquiryManual.vehicleType = response.result.ecarVo.vehicleType; //车辆种类
                  info.inquiryManual.lastyearInsuranceCompany = '';//上年投保的保险公司编码
                  info.inquiryManual.insuranceCvrgType = '';//投保险种类型 1 按上年投保，2自选

                  info.inquiryTargetManual.plateNo = response.result.ecarVo.plateNo;   //车牌号
                  info.inquiryTargetManual.frmNo = response.result.ecarVo.carVIN; //车架号
                  info.inquiryTargetManual.engNo = response.result.ecarVo.engineNo //发动机号
                  info.inquiryTargetManual.modelCodeType = ''; //车型精友库标志，A套，B套
                  info.inquiryTargetManual.modelCde = response.result.ecarVo.moldCharacterCode;  //精友车型编码
                  info.inquiryTargetManual.fstRegNo = response.result.ecarVo.stRegisterDate;  // 初登日期
                  info.inquiryTargetManual.ownerName = response.result.ecarVo.ownerName; //车主姓名  
                  info.inquiryTargetManual.vehicleName = response.result.ecarVo.modelType;   //车型名称
                  info.inquiryTargetManual.seatNum = response.result.ecarVo.seatCount;   //座位数
                  info.inquiryTargetManual.displacement = response.result.ecarVo.engineCapacity;  //车辆排量
                  info.inquiryTargetManual.areaCode = '';  //行驶区域,投保区域
                  info.inquiryTargetManual.vehiclePrice = response.result.ecarVo.purchasePrice;  //新车购置价
                  info.inquiryTargetManual.newVehicleFlag = response.result.ecarVo.plateNo.indexOf('*') >= 0 ? 1 : 0;   //新车标识 1 新车 0旧车
                  info.inquiryTargetManual.chgOwnerFlag = null == response.result.ecarVo.stChangeRegisterDate ? 0 : 1;//过户车标识 1 过户车 0 否
                  info.inquiryTargetManual.chgOwnerDate = null == response.result.ecarVo.stChangeRegisterDate ? '' : response.result.ecarVo.stChangeRegisterDate;  //过户日期
                  info.inquiryTargetManual.drivingReg = '';    //指定行驶区域
                  info.inquiryTargetManual.remark = '';    //备注
                  info.inquiryTargetManual.serialNumber = '';  //序列号
                  info.inquiryTargetManual.ownerCertNo = response.result.ecarVo.certNo;   //车主身份证号 
                  var t = response.result.ecarVo.certNo;
                  info.inquiryTargetManual.ownerBirthday = t.substring(6).substring(0, 4)
                    + '-' + t.substring(6).substring(4, 6)
                    + '-' + t.substring(6).substring(6, 8); //车主出生年月 
                  info.inquiryTargetManual.ownerSex = t.substring(16, 17) % 2 == 0 ? 2 : 1; //车主性别(1-男士 2-女士) 
                  //车主年龄
                  var date = new Date() + '';
                  info.inquiryTargetManual.ownerAge = date.substring(date.length - 5, date.length) - t.substring(6, 10);//车主年龄   
                  info.inquiryTargetManual.marketDate = '';//年款 没有
                  info.inquiryTargetManual.emptyWeight = null == response.result.ecarVo.emptyWeight ? '' : response.result.ecarVo.emptyWeight;//货车（核定载质量）KG
                  info.inquiryTargetManual.ton = null == response.result.ecarVo.tonnage ? '' : response.result.ecarVo.tonnage;//货车（核定载质量）KG
                  info.inquiryTargetManual.vhlUsageCode = response.result.ecarVo.usage;//车辆使用性质+车辆用途  101家庭自用车
                  info.inquiryTargetManual.certfCdeType = response.result.ecarVo.certType;//证件类型   身份证1


                }
              }, false);
            }

            //保险方案
            function queryInsureInfo() {
              cpic_ajax_zxcl({
                url: 'insure/queryInsureInfo',
                data: params,
                success: function (response) {
                  //window.top.myExtension.SavePrice(decodeUnicode(JSON.stringify(response.result)));
                  info.inquiryQuotaManual.insId = ''; //保险公司编码
                  info.inquiryQuotaManual.totalPrm = response.result.stTotalPremium; //总保费
                  info.inquiryQuotaManual.premiumRatio = response.result.premiumRatio; //实际折扣率
                  if (response.result.compulsory) { //交强险
                    info.inquiryManual.tciInsuranceBgnDate = response.result.compulsoryInsuransVo.stStartDate.substring(0, 10);  //交强险起期
                    info.inquiryManual.tciInsuranceEndDate = response.result.compulsoryInsuransVo.stEndDate.substring(0, 10);    //交强险止期

                    info.inquiryQuotaManual.tciPrm = response.result.compulsoryInsuransVo.stCipremium;    //交强险保费
                    info.inquiryQuotaManual.taxPrm = response.result.compulsoryInsuransVo.stTaxAmount;  //车船税
                  }
                  if (response.result.commercial) { //商业险
                    info.inquiryManual.vciInsuranceBgnDate = response.result.commercialInsuransVo.stStartDate.substring(0, 10);  //商业险起期
                    info.inquiryManual.vciInsuranceEndDate = response.result.commercialInsuransVo.stEndDate.substring(0, 10);    //商业险止期

                    info.inquiryQuotaManual.vciPrm = response.result.commercialInsuransVo.stPremium;    //商业险保费 
                    info.inquiryQuotaManual.discount = response.result.commercialInsuransVo.stPremiumRatio; //商险折扣

                    for (var i = 0; i < response.result.quoteInsuranceVos.length; i++) {
                      var item = new Object();
                      // response.result.quoteInsuranceVos[i];
                      item.cvrgName = codeTable[response.result.quoteInsuranceVos[i].insuranceCode];    //险别名称
                      item.cvrgId = nameCodeTable[item.cvrgName];    //险别编码
                      item.insId = '';    //保险公司编码
                      // alert(response.result.quoteInsuranceVos[i].stPremium);
                      if (response.result.quoteInsuranceVos[i].insuranceCode.indexOf('EXEMPTDEDUCTIBLESPECIALCLAUSE') < 0) {    //主险
                        item.cvrgPrem = response.result.quoteInsuranceVos[i].stPremium;    //保费

                        if (response.result.quoteInsuranceVos[i].insuranceCode.indexOf('GLASSBROKENCOVERAGE') >= 0) {    //玻璃险
                          item.glsType = response.result.quoteInsuranceVos[i].factorVos[0].factorValue == 0 ? 1 : 2;    //玻璃类型 1 国产 2 进口
                        } else
                          if (response.result.quoteInsuranceVos[i].insuranceCode.indexOf('INCARPASSENGERLIABILITYCOVERAGE') >= 0) {    //乘客主险
                            item.cvrgAmountOne = response.result.quoteInsuranceVos[i].stAmount;    //每座保额
                          } else {
                            item.cvrgAmount = response.result.quoteInsuranceVos[i].stAmount;    //保额
                          }
                        item.excldDeductible = 0;    //是否投了不计免赔 0:否 1:是 
                        for (var j = 0; j < response.result.quoteInsuranceVos.length; j++) {        //2017-12-27 by dev2 修改获取主险的不计免赔
                          if (response.result.quoteInsuranceVos[j].insuranceCode.indexOf('EXEMPTDEDUCTIBLESPECIALCLAUSE') >= 0) { //是该主险的不计免赔
                            var ename = codeTable[response.result.quoteInsuranceVos[j].insuranceCode];    //险别名称
                            if (ename.indexOf(item.cvrgName) >= 0) {
                              item.excldDeductible = 1; //有不计免赔保费,则有不计免赔险种
                            }
                          }
                        }
                        // if (null != response.result.quoteInsuranceVos[i+1]  //不计免赔在主险的下一个
                        //     && codeTable[response.result.quoteInsuranceVos[i+1].insuranceCode].indexOf(codeTable[response.result.quoteInsuranceVos[i].insuranceCode]) >= 0
                        //     && null != response.result.quoteInsuranceVos[i+1].nonDeductible) {  太平洋返回主险中删除了nonDeductible 不以此作为判断条件
                        //     item.excldDeductible = 1; //有不计免赔保费,则有不计免赔险种
                        // }
                      } else {  //不计免赔 2017-12-01 by dev2
                        item.cvrgPrem = response.result.quoteInsuranceVos[i].stNonDeductible;    //不计免赔保费
                      }
                      info.inquiryCvrgManuals.push(item);
                    }
                  }
                }
              }, false);

            }

            //投保信息
            function queryClauseInfo() {
              cpic_ajax_zxcl({
                url: 'insure/queryClauseInfo',
                data: params,
                success: function (response) {
                  //holderVo 投保人  insuredVo被保人
                  // window.top.myExtension.SavePrice(decodeUnicode(JSON.stringify(response.result)));
                  //投保人
                  info.voteInsurance.customerName = response.result.holderVo.name;    //姓名
                  info.voteInsurance.customerCardId = response.result.holderVo.certificateCode;  //身份证号码
                  info.voteInsurance.certfCdeType = response.result.holderVo.certificateType;//证件类型 1身份证
                  info.voteInsurance.tel = response.result.holderVo.telephone; //电话号码
                  info.voteInsurance.proCode = ''; //省份编码
                  info.voteInsurance.cityCode = '';//城市编码
                  info.voteInsurance.linkAddress = response.result.holderVo.address;//详细地址
                  info.voteInsurance.customerType = '1';   //身份类型 1投保人,2被保人
                  info.voteInsurance.isVhlOwner = (info.inquiryTargetManual.ownerCertNo == info.voteInsurance.customerCardId)
                    && (info.inquiryTargetManual.ownerName == info.voteInsurance.customerName) == 1 ? 1 : 0; //是否同车主 1是,0否

                  //被保人
                  info.recognizee.customerName = response.result.insuredVo.name;    //姓名
                  info.recognizee.customerCardId = response.result.insuredVo.certificateCode;  //身份证号码
                  info.recognizee.certfCdeType = response.result.insuredVo.certificateType;//证件类型
                  info.recognizee.tel = response.result.insuredVo.telephone; //电话号码
                  info.recognizee.proCode = ''; //省份编码
                  info.recognizee.cityCode = '';//城市编码
                  info.recognizee.linkAddress = response.result.insuredVo.address;//详细地址
                  info.recognizee.customerType = '2';   //身份类型 1投保人,2被保人
                  info.recognizee.isVhlOwner = (info.inquiryTargetManual.ownerCertNo == info.recognizee.customerCardId)
                    && (info.inquiryTargetManual.ownerName == info.recognizee.customerName) == 1 ? 1 : 0; //是否同车主 1是,0否
                  window.top.myExtension.SavePricePA(decodeUnicode(JSON.stringify(info)),'tpy');
                  //window.top.myExtension.SavePrice(decodeUnicode(JSON.stringify(info)));
                }
              }, false);
            }

            queryByQuotationNo();
            queryInsureInfo();
            queryClauseInfo();

          } catch (e) {

          }

          function decodeUnicode(str) {
            str = str.replace(/\\/g, '%');
            return unescape(str);
          }
        }
      }
    }
  }, 1000);
}();




      /*
      说明:
      平安是由angularjs开发的
      找到控制器所在元素id:c01PlanTable, 获取该控制器$scope变量, scope包含大部分数据
      
      veh.vehicleLicenceCode   车牌号
      
      ng-model='personnelInfo.personnelName'   被保人(未找到被保人信息所在的控制器, 所以需要通过jquery查找dom元素以获取数据)
      
      
      ctrl.isCheckedForce   是否选择交强险
      ctrl.isCheckedComm        是否选择商业险
      
      base.c01BaseInfo.totalActualPremium  商业险保费
      dutys  商业险种明细列表
      base.c01BaseInfo.insuranceBeginTime
      base.c01BaseInfo.insuranceEndTime
      
      base.c51BaseInfo.totalActualPremium  交强险保费
      vehicleTaxInfo.totalTaxMoney   交强险车船税
      base.c51BaseInfo.insuranceBeginTime   起保日期
      base.c51BaseInfo.insuranceEndTime     保险止期
      */
","JScript");
        }
        /// <summary>
        /// 人保报价获取页面-销售渠道监测
        /// </summary>
        public static void GetDataZBTF_1(mshtml.HTMLDocument doc)
        {
            // The PICC page nests frames. The quote form sits in frame 0 of frame 1 of the top
            // document, so fewer than two top frames means the form is not loaded yet.
            if (doc.frames.length < 2)
                return;
            // frames.item takes its index by reference as an object, which is why the int is boxed
            // in a variable.
            object index = 1;
            // The "as" casts yield null instead of throwing if the item is not a window or
            // document.
            mshtml.IHTMLWindow2 ifr_1 = doc.frames.item(ref index) as mshtml.IHTMLWindow2;
            // Reading document from the second-level frame gives the frame that holds the nested
            // form frame.
            mshtml.HTMLDocument ifr_1_doc = ifr_1.document as mshtml.HTMLDocument;
            // The form page has not been created inside that frame yet, so there is nothing to
            // inspect.
            if (ifr_1_doc.frames.length < 1)
                return;
            // The same boxed index is reused for the inner frame lookup.
            index = 0;
            // Frame 0 of frame 1 is the proposal entry page that is checked below.
            mshtml.IHTMLWindow2 ifr_2 = ifr_1_doc.frames.item(ref index) as mshtml.IHTMLWindow2;
            // Reading document from the inner frame gives the form page. The cast yields null if
            // it is not a document.
            mshtml.HTMLDocument doc_1 = ifr_2.document as mshtml.HTMLDocument;
            // The inner frame may not expose a document yet while it is loading.
            if (doc_1 == null)
                return;

            // The title must match exactly. Other PICC pages load into the same frame at the same
            // depth, and the title is what tells the proposal entry page apart from them.
            if (!doc_1.title.Equals("投保单录入页面"))  //要素信息页面暂时也加载,但是比较难判断,使用标题判断
                return;
            // The check script is injected into the top window. It reaches the form through the
            // frames named 'main' and 'page', not through the interop objects above.
            mshtml.IHTMLWindow2 script = doc.parentWindow;
            // This is an alert-only check that runs once, 3000 ms after injection, and never
            // reloads the page. It acts only when the agent code is non-empty. With no monopoly
            // code, it warns when the first five characters of the agent code are not numeric.
            // With a monopoly code, it warns when that code is not numeric. For example, agent
            // code 'ABC12…' with an empty monopoly code warns, while '12345…' does not. isNaN
            // coerces strings, so an empty substring counts as numeric and does not warn.
            script.execScript(@"
//人保报价获取       2018-12-2 dev1
setTimeout(function () {
        function Monitor_1() {
            //mode1 by dev1 2019/2/25
            //检测人保页面是否销售渠道信息加载错误，如果加载错误，自动刷新当前页面。
            var maindocument = window.frames['main'].frames['page'].document;

            var prpCmain_agentCode=maindocument.getElementById('prpCmain.agentCode');
            var prpCmain_agentCode_value=prpCmain_agentCode.value;

            
            var prpCitemCar_monopolyCode = maindocument.getElementById('prpCitemCar.monopolyCode');
            var prpCitemCar_monopolyCode_value = prpCitemCar_monopolyCode.value;

            if(prpCmain_agentCode_value){
                if(!prpCitemCar_monopolyCode_value){
                    if(isNaN(prpCmain_agentCode_value.substring(0,5))){
                        alert('保行天下提示：请注意渠道代码信息是否错误!');
                        return;
                    }
                }
                else{
                    if (isNaN(prpCitemCar_monopolyCode_value)) {
                        alert('保行天下提示：请注意渠道代码信息和送修码信息是否错误!');
                        return;
                    }
                }  
            }
        }
        Monitor_1();
}, 3000);
", "JScript");
        }
        /// <summary>
        /// PICC entry point. It routes the proposal-update page to the alert-only check, and
        /// injects the reload check and the premium capture on the proposal-edit page.
        /// </summary>
        public static void GetDataZBTF(mshtml.HTMLDocument doc)
        {
            // This uses the same frame path as GetDataZBTF_1: frame 0 inside frame 1 of the top
            // document.
            if (doc.frames.length < 2)
                return;
            // The index is boxed because frames.item takes it by reference.
            object index = 1;
            // The "as" casts yield null instead of throwing if the frame item is not a window.
            mshtml.IHTMLWindow2 ifr_1 = doc.frames.item(ref index) as mshtml.IHTMLWindow2;
            // Reading document from the second-level frame gives the frame that holds the nested
            // form frame.
            mshtml.HTMLDocument ifr_1_doc = ifr_1.document as mshtml.HTMLDocument;
            // The form page has not been created inside that frame yet.
            if (ifr_1_doc.frames.length < 1)
                return;
            // The same boxed index is reused for the inner frame lookup.
            index = 0;
            // Frame 0 of frame 1 holds the form page whose URL and title are checked below.
            mshtml.IHTMLWindow2 ifr_2 = ifr_1_doc.frames.item(ref index) as mshtml.IHTMLWindow2;
            // The cast yields null if the inner frame does not expose a document.
            mshtml.HTMLDocument doc_1 = ifr_2.document as mshtml.HTMLDocument;
            // The inner frame may not expose a document while it is loading.
            if (doc_1 == null)
                return;

            // On the update page, only the channel-code check runs. GetDataZBTF_1 repeats the
            // frame walk and also requires the entry-page title.
            if (doc_1.url.Contains("prpall/business/updateProposal.do"))       
            {
                // Execution continues after this call. It stops at the next URL test unless the
                // same URL also contains the prepareEdit path.
                GetDataZBTF_1(doc);
            }

            // Capture is injected only on the prepareEdit page.
            if (!doc_1.url.Contains("prpall/business/prepareEdit"))
                return;
            // The URL alone is not enough, so the exact title is required as well, as in
            // GetDataZBTF_1.
            if (!doc_1.title.Equals("投保单录入页面"))  //要素信息页面暂时也加载,但是比较难判断,使用标题判断
                return;
            // The script runs in the top window and reaches the form through the frames named
            // 'main' and 'page'.
            mshtml.IHTMLWindow2 script = doc.parentWindow;
            // After 2000 ms, Monitor reloads the 'page' frame when the first five agent-code
            // characters are not numeric, whereas GetDataZBTF_1 only shows an alert. Each click on
            // buttonPremiumForFG-button waits 3000 ms and proceeds only if the special-sum premium
            // field has text. Row indexes come from the text between the first '[' and ']' of a
            // row's first cell. isBICI '01' or '11' fills compulsory data, and '10' or '11' fills
            // commercial covers, whose riders are pushed before their main item. Glass modeCode
            // '20' gives glsType 2 and '10' gives 1. decodeUnicode also strips '%' and unquotes
            // array brackets.
            script.execScript(@"
!function ins_getPrice() {
    setTimeout(function () {
       
        function Monitor(){
           
            //mode1 by dev1 2019/2/25
            //检测人保页面是否销售渠道信息加载错误，如果加载错误，自动刷新当前页面。
            var maindocument = window.frames['main'].frames['page'].document;
            var prpCmain_agentCode=maindocument.getElementById('prpCmain.agentCode');
            var prpCmain_agentCode_value=prpCmain_agentCode.value;
            if(prpCmain_agentCode_value){
                if(isNaN(prpCmain_agentCode_value.substring(0,5))){
                    alert('保行天下提示：当前页面加载异常（请注意渠道代码信息是否错误），正在为您重新加载!');
                    window.frames['main'].frames['page'].location.reload();
                    //processMenuClick(this);setLocation(this);
                }
             }
        }
        Monitor();
        
        var maindocument = window.frames['main'].frames['page'].document;
        var sellavel_buttonPremiumForFG_button = maindocument.getElementById('buttonPremiumForFG-button');
        sellavel_buttonPremiumForFG_button.onclick = SavePrice_sellavel;
         function SavePrice_sellavel() {
            sellavel_buttonPremiumForFG_button.onclick = SavePrice_sellavel;
            setTimeout(function () {
                var sellavel_itemKindSpecialSumPremium = maindocument.getElementById('prpCitemKindsTemp.itemKindSpecialSumPremium');
                if (sellavel_itemKindSpecialSumPremium.value.length < 1) {
                    if (!sellavel_buttonPremiumForFG_button) {
                        return;
                    }
                    else {
                        sellavel_buttonPremiumForFG_button.onclick = SavePrice_sellavel;
                    }
                    return;
                    //sellavel_buttonPremiumForFG_button.onclick=SavePrice_sellavel;
                }
                else {
                    try {
                        var mainDoc = window.frames['main'].frames['page'].document;

                        var info = new Object();

                        var inquiryCvrgManuals = null;//人工报价自选险别
                        var inquiryManual = new Object();//  人工报价的询价单基础信息
                        inquiryManual.plateNo = mainDoc.getElementById('prpCitemCar.licenseNo').value; //车牌号
                        inquiryManual.lastyearInsuranceCompany = '';//上年投保的保险公司编码
                        inquiryManual.insuranceCvrgType = '';//投保险种类型 1 按上年投保，2自选
                        var voteInsurance = new Object();//投保人
                        var recognizee = new Object();//被保人

                        var inquiryTargetManual = new Object();//人工报价的标的信息
                        inquiryTargetManual.plateNo = mainDoc.getElementById('prpCitemCar.licenseNo').value;   //车牌号

                        inquiryTargetManual.frmNo = mainDoc.getElementById('prpCitemCar.frameNo').value; //车架号
                        inquiryTargetManual.engNo = mainDoc.getElementById('prpCitemCar.engineNo').value; //发动机号
                        inquiryTargetManual.modelCodeType = ''; //车型精友库标志，A套，B套
                        inquiryTargetManual.modelCde = mainDoc.getElementById('prpCitemCar.modelCode').value; //精友车型编码
                        inquiryTargetManual.fstRegNo = mainDoc.getElementById('prpCitemCar.enrollDate').value;  // 初登日期
                        inquiryTargetManual.vehicleName = mainDoc.getElementById('prpCitemCar.brandName').value;   //车型名称
                        inquiryTargetManual.seatNum = mainDoc.getElementById('prpCitemCar.seatCount').value;   //座位数
                        inquiryTargetManual.displacement = mainDoc.getElementById('prpCitemCar.exhaustScale').value;  //车辆排量
                        inquiryTargetManual.areaCode = mainDoc.getElementById('queryArea').value;  //行驶区域,投保区域
                        inquiryTargetManual.vehiclePrice = mainDoc.getElementById('prpCitemCar.purchasePrice').value;  //新车购置价
                        inquiryTargetManual.newVehicleFlag = mainDoc.getElementById('prpCfixation_View').innerHTML.indexOf('新车') >= 0 ? 1 : 0;   //新车标识 1 新车 0旧车
                        inquiryTargetManual.chgOwnerFlag = mainDoc.getElementById('prpCitemCar.transferVehicleFlag1').checked == true ? 1 : 0; //过户车标识 1 过户车 0 否
                        inquiryTargetManual.chgOwnerDate = inquiryTargetManual.chgOwnerFlag == 1 ? mainDoc.getElementById('prpCitemCar.transferDate').value : '';  //过户日期
                        inquiryTargetManual.drivingReg = '';    //指定行驶区域
                        inquiryTargetManual.remark = '';    //备注
                        inquiryTargetManual.serialNumber = '';  //序列号

                        var allMan = mainDoc.getElementById('insertInsuredRow').getElementsByTagName('tbody')[0].getElementsByTagName('tr').length;
                        var date = new Date() + '';
                        for (var i = 0; i < allMan; i++) {
                            var carMan = mainDoc.getElementById('insertInsuredRow').getElementsByTagName('tbody')[0].getElementsByTagName('tr')[i];
                            if (carMan.innerHTML.indexOf('车主') >= 0) {
                                inquiryTargetManual.ownerName = mainDoc.getElementById('prpCinsureds[' + i + '].insuredName').value;//车主姓名
                                inquiryTargetManual.ownerCertNo = mainDoc.getElementById('prpCinsureds[' + i + '].drivingLicenseNo').value;//车主身份证号
                                var t = inquiryTargetManual.ownerCertNo;
                                // inquiryTargetManual.ownerBirthday = t.substring(6).substring(0,4)+'-'+ t.substring(6).substring(4,6)+ '-' + t.substring(6).substring(6, 8); //车主出生年月
                                inquiryTargetManual.ownerBirthday = ''; //车主出生年月
                                inquiryTargetManual.ownerSex = mainDoc.getElementById('prpCinsureds[' + i + '].sex').value; //车主性别(1-男士 2-女士)
                                inquiryTargetManual.ownerAge = mainDoc.getElementById('prpCinsureds[' + i + '].age').value;//车主年龄
                                inquiryTargetManual.certfCdeType = mainDoc.getElementById('prpCinsureds[' + i + '].identifyType').value;//证件类型    01身份证
                            }
                            if (carMan.innerHTML.indexOf('投保人') >= 0) {
                                var man = new Object();
                                man.customerName = mainDoc.getElementById('prpCinsureds[' + i + '].insuredName').value;    //姓名
                                man.customerCardId = mainDoc.getElementById('prpCinsureds[' + i + '].drivingLicenseNo').value;  //身份证号码
                                man.certfCdeType = mainDoc.getElementById('prpCinsureds[' + i + '].identifyType').value;//证件类型
                                //man.tel = carMan.getElementsByTagName('input')[43].value; //电话号码
                                man.proCode = ''; //省份编码
                                man.cityCode = '';//城市编码
                                man.linkAddress = mainDoc.getElementById('prpCinsureds[' + i + '].insuredAddress').value;//详细地址
                                man.customerType = '1';   //身份类型 1投保人,2被保人
                                man.isVhlOwner = carMan.innerHTML.indexOf('车主') >= 0 ? 1 : 0; //是否同车主 1是,0否
                                voteInsurance = man;
                            }
                            if (carMan.innerHTML.indexOf('被保险人') >= 0) {
                                var man = new Object();
                                man.customerName = mainDoc.getElementById('prpCinsureds[' + i + '].insuredName').value;    //姓名
                                man.customerCardId = mainDoc.getElementById('prpCinsureds[' + i + '].drivingLicenseNo').value;  //身份证号码
                                man.certfCdeType = mainDoc.getElementById('prpCinsureds[' + i + '].identifyType').value;//证件类型
                                //man.tel = carMan.getElementsByTagName('input')[43].value; //电话号码
                                man.proCode = ''; //省份编码
                                man.cityCode = '';//城市编码
                                man.linkAddress = mainDoc.getElementById('prpCinsureds[' + i + '].insuredAddress').value;//详细地址
                                man.customerType = '2';   //身份类型 1投保人,2被保人
                                man.isVhlOwner = carMan.innerHTML.indexOf('车主') >= 0 ? 1 : 0; //是否同车主 1是,0否
                                recognizee = man;
                            }
                        }

                        inquiryTargetManual.marketDate = '';//年款
                        inquiryTargetManual.ton = '';//货车（核定载质量）KG
                        inquiryTargetManual.vhlUsageCode = '';//车辆使用性质+车辆用途:t_base使用性质细分


                        var inquiryQuotaManual = new Object();//人工报价报价汇总表
                        inquiryQuotaManual.insId = '';  //保险公司编码
                        inquiryQuotaManual.totalPrm = mainDoc.getElementById('prpCmain.sumPremium1').value;  //保单报价总价

                        // 交强险 单交01  单商10  交商共保11
                        if (mainDoc.getElementById('isBICI').value == '01' || mainDoc.getElementById('isBICI').value == '11') {
                            // info.jq = new Object();
                            inquiryQuotaManual.taxPrm = mainDoc.getElementById('sumPayTax1').value;  //车船税
                            // inquiryQuotaManual.tciPrm = mainDoc.getElementById('prpCitemKindCI.benchMarkPremium').value;  //交强险保费--标准保费
                            inquiryQuotaManual.tciPrm = mainDoc.getElementById('prpCitemKindCI.premium').value;  //交强险保费--折后保费 2018-02-08 by dev2
                            inquiryManual.tciInsuranceBgnDate = mainDoc.getElementById('prpCmainCI.startDate').value;//交强险起期
                            // + ' '
                            // + mainDoc.getElementById('prpCmainCI.startHour').value  + ':' //时
                            // + mainDoc.getElementById('prpCmainCI.startMinute').value;       //分
                            inquiryManual.tciInsuranceEndDate = mainDoc.getElementById('prpCmainCI.endDate').value; //交强险止期
                            // + ' '
                            // + mainDoc.getElementById('prpCmainCI.endHour').value  + ':'  //时
                            // + mainDoc.getElementById('prpCmainCI.endMinute').value;;    //分
                        }

                       //商业险明细险种code对照表
                        var codeTable = {
                            '050202': '机动车损失保险',
                            '050930': '机动车损失保险 -- 不计免赔',
                            '050501': '机动车全车盗抢保险',
                            '050932': '机动车全车盗抢保险 -- 不计免赔',
                            '050602': '机动车第三者责任保险',
                            '050931': '机动车第三者责任保险 -- 不计免赔',
                            '050711': '机动车车上人员责任保险(司机)',
                            '050933': '机动车车上人员责任保险(司机) -- 不计免赔',
                            '050712': '机动车车上人员责任保险(乘客)',
                            '050934': '机动车车上人员责任保险(乘客) -- 不计免赔',
                            '050211': '车身划痕损失险',
                            '050937': '车身划痕损失险 -- 不计免赔',
                            '050232': '玻璃单独破碎险',
                            '050253': '指定修理厂险',
                            '050311': '自燃损失险',
                            '050935': '自燃损失险 -- 不计免赔',
                            '050461': '发动机涉水损失险',
                            '050938': '发动机涉水损失险 -- 不计免赔',
                            '050261': '新增加设备损失险',
                            '050936': '新增加设备损失险 -- 不计免赔',
                            '050801': '车上货物责任险',
                            '050939': '车上货物责任险 -- 不计免赔',
                            '050643': '精神损害抚慰金责任险',
                            '050917': '精神损害抚慰金责任险 -- 不计免赔',
                            '050441': '修理期间费用补偿险',
                            '050451': '机动车损失保险无法找到第三方特约险'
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
                            '机动车损失保险无法找到第三方特约险': '033008'
                        }

                        //商业险
                        if (mainDoc.getElementById('isBICI').value == '10' || mainDoc.getElementById('isBICI').value == '11') {
                            // info.sy.standardPremium = $('#standardPremium').text();//标准保费
                            //inquiryQuotaManual.vciPrm = mainDoc.getElementById('prpCmain.sumNetPremium').value; //商险保费 (净保费)
                            inquiryQuotaManual.vciPrm = mainDoc.getElementById('prpCmain.sumPremium').value; //商险保费 (总保费) 2018-01-08 by dev2

                            inquiryManual.vciInsuranceBgnDate = mainDoc.getElementById('prpCmain.startDate').value; //商业险起期
                            // + ' '
                            // + mainDoc.getElementById('prpCmain.startHour').value  + ':' //时
                            // + mainDoc.getElementById('prpCmain.startMinute').value;     //分
                            inquiryManual.vciInsuranceEndDate = mainDoc.getElementById('prpCmain.endDate').value;   //商业险止期
                            // + ' '
                            // + mainDoc.getElementById('prpCmain.endHour').value  + ':' //时
                            // + mainDoc.getElementById('prpCmain.endMinute').value;     //分

                            inquiryQuotaManual.discount = mainDoc.getElementById('prpCmain.discount').value;    //折扣  商险实际折扣率

                            var list = [];

                            var mainLength = mainDoc.getElementById('itemKindMain').getElementsByTagName('tbody')[0].children.length;   //主险表
                            var specLength = mainDoc.getElementById('itemKindSpecial').getElementsByTagName('tbody')[0].children.length;//不计免赔表
                            for (var m = 0; m < mainLength; m++) {
                                if (mainDoc.getElementById('prpCitemKindsTemp[' + m + '].premium').value) {   //有保费说明选了该险种
                                    var mainIn = mainDoc.getElementById('itemKindMain').getElementsByTagName('tbody')[0].children[m].children[0];
                                    var firstK = mainIn.innerHTML.indexOf('[');
                                    var endK = mainIn.innerHTML.indexOf(']');
                                    var index = mainIn.innerHTML.substring(firstK + 1, endK); //下标

                                    var kindCode = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].kindCode').value;    //险种编码
                                    var item = new Object();
                                    // item.cvrgId = kindCode ;  //人保险别编码
                                    item.cvrgName = codeTable[kindCode];  //险别名称
                                    item.cvrgId = nameCodeTable[item.cvrgName]; //bxtx险别编码
                                    item.insId = ''; //保险公司编码
                                    item.cvrgPrem = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].premium').value;  //保费
                                    if (item.cvrgName.indexOf('乘客') >= 0) {
                                        item.cvrgAmountOne = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].unitAmount').value;   //每座保额
                                    } else {
                                        item.cvrgAmount = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].amount').value;  //保额
                                    }
                                    item.excldDeductible = 0;//是否投了不计免赔 0:否 1:是 默认无不计免赔
                                    //不计免赔项
                                    for (var s = 0; s < specLength; s++) {
                                        var special = mainDoc.getElementById('itemKindSpecial').getElementsByTagName('tbody')[0].children[s].children[0];
                                        var firstKs = special.innerHTML.indexOf('[');
                                        var endKs = special.innerHTML.indexOf(']');
                                        var indexs = special.innerHTML.substring(firstKs + 1, endKs); //下标
                                        var kindCodes = mainDoc.getElementById('prpCitemKindsTemp[' + indexs + '].kindCode').value;    //险种编码
                                        if (codeTable[kindCodes].indexOf(item.cvrgName) >= 0
                                            && mainDoc.getElementById('prpCitemKindsTemp[' + indexs + '].premium').value) {   //有保费说明选了该险种
                                            item.excldDeductible = '1';
                                            var items = new Object();
                                            // items.cvrgId = kindCodes ;  //人保险别编码
                                            items.cvrgName = codeTable[kindCodes];  //险别名称
                                            items.cvrgId = nameCodeTable[items.cvrgName]; //bxtx险别编码
                                            items.insId = ''; //保险公司编码
                                            items.cvrgPrem = mainDoc.getElementById('prpCitemKindsTemp[' + indexs + '].premium').value;  //保费
                                            list.push(items);
                                        }
                                    }
                                    list.push(item);
                                }
                            }
                            var subLength = mainDoc.getElementById('itemKindSub').getElementsByTagName('tbody')[0].children.length; //附加险表
                            for (var m = 0; m < subLength; m++) {
                                var special = mainDoc.getElementById('itemKindSub').getElementsByTagName('tbody')[0].children[m].children[0];
                                var firstK = special.innerHTML.indexOf('[');
                                var endK = special.innerHTML.indexOf(']');
                                var index = special.innerHTML.substring(firstK + 1, endK); //下标

                                if (mainDoc.getElementById('prpCitemKindsTemp[' + index + '].premium').value > 0) {   //有保费说明选了该险种
                                    var kindCode = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].kindCode').value;    //险种编码
                                    var item = new Object();
                                    // item.cvrgId = kindCode ;  //人保险别编码
                                    item.cvrgName = codeTable[kindCode];  //险别名称
                                    item.cvrgId = nameCodeTable[item.cvrgName]; //bxtx险别编码
                                    item.insId = ''; //保险公司编码
                                    item.cvrgPrem = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].premium').value;  //保费
                                    if (item.cvrgName.indexOf('玻璃') >= 0) {
                                        glsType = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].modeCode').value;  //玻璃类型 1 国产 2 进口
                                        item.glsType = (glsType.indexOf('2') == 0 ? 2 : 1); //人保玻璃 国产10  国产特殊材质11  进口20 进口特殊材质21
                                    } else {
                                        item.cvrgAmount = mainDoc.getElementById('prpCitemKindsTemp[' + index + '].amount').value;  //保额
                                        item.excldDeductible = 0;//是否投了不计免赔 0:否 1:是 默认无不计免赔
                                    }
                                    //不计免赔项
                                    for (var s = 0; s < specLength; s++) {
                                        var special = mainDoc.getElementById('itemKindSpecial').getElementsByTagName('tbody')[0].children[s].children[0];
                                        //alert(special.innerHTML);
                                        var firstKs = special.innerHTML.indexOf('[');
                                        var endKs = special.innerHTML.indexOf(']');
                                        var indexs = special.innerHTML.substring(firstKs + 1, endKs); //下标
                                        var kindCodes = mainDoc.getElementById('prpCitemKindsTemp[' + indexs + '].kindCode').value;    //险种编码
                                        //    if(kindCodes=='050939')
                                        //alert(codeTable[kindCodes]+':'+item.cvrgName);
                                        if (codeTable[kindCodes].indexOf(item.cvrgName) >= 0
                                            && mainDoc.getElementById('prpCitemKindsTemp[' + indexs + '].premium').value) {   //有保费说明选了该险种
                                            item.excldDeductible = '1';
                                            var items = new Object();
                                            // items.cvrgId = kindCodes ;  //人保险别编码
                                            items.cvrgName = codeTable[kindCodes];  //险别名称
                                            items.cvrgId = nameCodeTable[items.cvrgName]; //bxtx险别编码
                                            items.insId = ''; //保险公司编码
                                            items.cvrgPrem = mainDoc.getElementById('prpCitemKindsTemp[' + indexs + '].premium').value;  //保费
                                            list.push(items);
                                        }
                                    }
                                    list.push(item);
                                }
                            }
                        }

                        inquiryCvrgManuals = list;
                        info.inquiryManual = inquiryManual;
                        info.inquiryTargetManual = inquiryTargetManual;
                        info.inquiryCvrgManuals = inquiryCvrgManuals;
                        info.inquiryQuotaManual = inquiryQuotaManual;
                        info.voteInsurance = voteInsurance;
                        info.recognizee = recognizee;
                        window.top.myExtension.SavePricePA(decodeUnicode(JSON.stringify(info)), 'zbtf');
                        //window.top.myExtension.SavePrice(decodeUnicode(JSON.stringify(info)));
                    } catch (e) {
                        
                    }


                    function decodeUnicode(str) {
                        str = str.replace(/\\/g, '%');
                        str = unescape(str);
                        str = str.replace(/%/g, '');
                        str = str.replace('\'[', '[');
                        str = str.replace('""[', '[');
                        str = str.replace(']""', ']');
                        str = str.replace(']\'', ']');
                        return str;
                    }
                }
            }, 3000);
        }

    },2000);
}();
", "JScript");


        }
        #endregion
    }
}
