/*
 * Injects JavaScript into pages of several web policy systems loaded as mshtml documents, so that
 * printing, or a new button, hands policy data to the host. Each method first recognises its page
 * by URL, title or a fixed frame nesting, and returns quietly otherwise. All methods except
 * AddButtonForTA also require MyApplication.CustomizeInfo.AllowPrintJS. The scripts read an
 * application number, a policy number and, for print hooks, a print serial number. They derive an
 * insType flag of '0' or '1' from the policy number or row text, then call
 * window.top.myExtension.Submit2, or Submit without a serial number from the TA button.
 * printForAC_01's window.open of policyprint.jsp produces the child window that printForAC reads
 * through window.opener.
 */
using mshtml;
using System;
using System.Net.Http;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        static SubmitHelper()
        {
        }

        /// <summary>
        /// Hooks the print button of a policyprint.jsp window whose opener shows the
        /// 'policy.ply_auditing_state_print_DW' grid. Exactly one selected row is required. Its
        /// numbers are joined with '###' around a 'list' marker into window.attrNode before the
        /// page's init() runs. The input whose value is '打 印' then gets a handler that runs
        /// plyprint() first, requires a serial number and calls Submit2.
        /// </summary>
        static void printForHH(HTMLDocument doc)
        {

            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            if (!doc.url.Contains("policyprint.jsp"))
            {
                return;
            }
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            IHTMLWindow2 window = doc.parentWindow;
            // insType is '0' when the five characters from index 12 of plyNo are '33011', and '1'
            // otherwise. An empty serial number field stops the handler after plyprint() has
            // already run, so nothing is submitted. After each submit the handler assigns itself
            // to onclick again.
            window.execScript(@"
!function () {

    var selectData = new Array();
    selectData = window.opener.tool.getSelectedRows('policy.ply_auditing_state_print_DW');
    if (selectData.length > 1 || selectData.length < 1) {
        tool.alert('请选择一条数据！');
        return;
    }
    var appNo = selectData[0].getDWCol('CAppNo').getValue();
    var plyNo = selectData[0].getDWCol('CPlyNo').getValue();
    var prodNo = selectData[0].getDWCol('CProdNo').getValue();
    var prnNo = selectData[0].getDWCol('CPrnNo').getValue();
    var dwName = 'policy.ply_auditing_state_print_DW';
    var manualMrk = window.opener.tool.getAttrValue(dwName, 'CManualMrk');//手工录入单
    //var CJointPly3yrsMrk =window.opener. tool.getAttrValue(dwName, 'CJointPly3yrsMrk');

    var attrNode = appNo + '###' + plyNo + '###' + prodNo + '###' + 'list' + '###' + prnNo + '###' + manualMrk;
    window.attrNode = attrNode;
    init();
    var table = document.getElementById('dw_body_table_vch.print_DW');
    var inputs = table.getElementsByTagName('input');
    var insType=(plyNo.substr(12, 5) == '33011') ? '0' : '1';
    var print = null;
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].value == '打 印') {
            print = inputs[i];
            break;
        }
    }
    print.onclick = printonClick;

    function printonClick() {
        dwManager.activeDWName = 'vch.print_DW';plyprint();
        var printNo = document.getElementById('editer_vch.print_DW_CPrnNo').value;//印刷号
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(appNo, plyNo, insType, printNo);
        //dwManager.activeDWName = 'vch.print_DW';plyprint(); 
        print.onclick = printonClick;
    }
}();

", "JScript");
        }

        /// <summary>
        /// 出单后打印的方法实现
        /// </summary>
        /// <param name="doc"></param>
        static void printForAC_01(HTMLDocument doc)
        {

            // Defines window.printVouchers(data) for the audit page that has the
            // 'policy.app_auditing_DW' grid. Unlike the other hooks it checks no URL and calls no
            // myExtension method itself.
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            // printVouchers requires exactly one selected row, plus appNo and prnNo values other
            // than undefined, null or 'null'. When the fxqLogReturn query answers 'false' and
            // CFinTyp is '002001', an error result from FXQ.moreInfo stops it. For subSidiary
            // '11', a 'true' answer from queryCVsTaxMrk blocks printing.
            IHTMLWindow2 window = doc.parentWindow;
            // With data 'chaojian', only prodNo '0330' is accepted, and the print window opens
            // only for subSidiary '11'. Otherwise, subsidiaries '11', '83' and '84' query
            // queryElectrPloicyFlag: answer '1' sends '11' to printPolicyToPlatform, while '83'
            // and '84' get a modal. In the modal, null cancels; false checks paper first, then
            // electronic, and generates when neither exists; true checks electronic first and asks
            // before reprinting paper. Any other answer, and any other subsidiary, opens
            // policyprint.jsp.
            window.execScript(@"
!function () {
    function printVouchers(data) {
        var selectData = new Array();
        selectData = tool.getSelectedRows('policy.app_auditing_DW');
        if (selectData.length > 1) {
            alert('只能选择一条数据！');
            return;
        }
        if (selectData.length == 0) {
            alert('请选择一条数据！');
            return;
        }
        var appNo = selectData[0].getDWCol('CAppNo').getValue();
        var plyNo = selectData[0].getDWCol('CPlyNo').getValue();
        var prodNo = selectData[0].getDWCol('CProdNo').getValue();
        var prnNo = selectData[0].getDWCol('CPrnNo').getValue();	 //单证号
        var manualMrk = selectData[0].getDWCol('CManualMrk').getValue();	//手工录入单
        var CVhlTyp = selectData[0].getDWCol('CVhlTyp').getValue();//车辆种类细分
        var CDptCde = selectData[0].getDWCol('CDptCde').getValue();//机构
        if (tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'fxqLogReturn', appNo)) {
            var returnValue = tool.getResultMsg();
            if (returnValue == 'false') {
                var CFinTyp = tool.getAttrValue('policy.app_auditing_DW', 'CFinTyp');
                if (CFinTyp != null && CFinTyp != '') {
                    if (CFinTyp == '002001') {
                        var sss = FXQ.moreInfo('1', '2'); //edit by devone 2014.07.16 1-刷卡
                        if (sss.type === 'error') {
                            alert(sss.msg);
                            return;
                        }
                    }
                }
            }
        }
        if (typeof (appNo) == 'undefined' || appNo == null || appNo == 'null') {
            alert('请选择记录！');
        } else if (typeof (prnNo) == 'undefined' || prnNo == null || prnNo == 'null') {
            alert('保单号为' + plyNo + '的单没有提供单证号！');
        } else {
            //devtwo 2011.07.14 北京平台要求：拒绝缴纳税款的征收处理（1）	系统中可以生成有效保单，但不能打印保单等纸质凭证。
            //VsTax.CVsTaxMrk 缴税标志
            //01 拒绝缴纳	
            //02 同意缴纳	
            //03 已经缴纳	
            //只有北京平台的产品：030001机动车交强险，030003交强险摩托车定额保险  prodNo
            if ('11' == subSidiary) {
                if (tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'queryCVsTaxMrk', plyNo)) {
                    var returnValue = tool.getResultMsg();
                    if (returnValue == 'true') {
                        tool.alert('保单号为' + plyNo + '的单据拒绝缴纳税款，不能打印保单等纸质凭证！', 400, 200);
                        return;
                    }
                }
            }
            if (data == 'chaojian' && '11' == subSidiary) {
                if ('0330' == prodNo) {
                    window.open('/pcis/core/jsp/vch/print/policyprint.jsp');
                    //helper.showModal('/pcis/core/jsp/vch/print/policyprint.jsp', appNo + '###' + plyNo + '###' + prodNo + '###' + prnNo + '###' + manualMrk + '###' + 'bd' + '###' + CVhlTyp + '###' + CDptCde, 700, 400, true, '');
                } else {
                    alert('商业险无保单抄件请选择交强险单号！');
                    return;
                }
            } else if (data == 'chaojian') {
                if ('0330' != prodNo) {
                    alert('商业险无保单抄件请选择交强险单号！');
                    return;
                }
            } else {
                if ('11' == subSidiary || '83' == subSidiary || '84' == subSidiary) {
                    if (tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'queryElectrPloicyFlag', plyNo)) {
                        var returnValue = tool.getResultMsg();
                        if (returnValue == '1') {
                            //青岛保单打印验证：[打印电子保单前，需要效验是否已经打印了纸质保单]
                            if ('84' == subSidiary || '83' == subSidiary) {
                                var if_true = helper.showModal('/pcis/core/jsp/vch/print/elepolicyconfirm.jsp', '', 200, 60, true, '');
                                //helper.showModal('/pcis/core/jsp/vch/print/elepolicyconfirm.jsp', '', 200, 60, true, '');
                                if (if_true == null) {
                                    return;
                                }
                                if (!if_true) {
                                    //验证是否已经打印了纸质保单
                                    if (!tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'validPaperPloicyPrint', plyNo)) {
                                        var returnValue = tool.getResultMsg();
                                        tool.alert('已经打印过纸质保单\n报单印刷号是[' + returnValue + ']，请重新选择。');
                                    } else {
                                        //验证是否已经打印了电子保单
                                        if (!tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'validElectrPloicyPrint', appNo)) {
                                            var returnValue = tool.getResultMsg();
                                            tool.alert('已生成电子保单，请下载！');
                                        } else {
                                            tool.sendXmlByService(['policy.app_auditing_DW'], 'quickAppBaseBizAction', 'printPolicyToPlatform', appNo);
                                            tool.alert(tool.getResultMsg());
                                        }
                                    }
                                } else {
                                    //验证是否已经打印了电子保单
                                    if (!tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'validElectrPloicyPrint', appNo)) {
                                        var returnValue = tool.getResultMsg();
                                        tool.alert('已经打印过电子保单，请重新选择。');
                                    } else {
                                        //验证是否已经打印了纸质保单
                                        if (!tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'validPaperPloicyPrint', plyNo)) {
                                            var returnValue = tool.getResultMsg();
                                            var if_true1 = tool.confirm('是否重新打印纸质保单?');
                                            if (!if_true1) {
                                                return;
                                            }
                                            window.open('/pcis/core/jsp/vch/print/policyprint.jsp');
                                            //helper.showModal('/pcis/core/jsp/vch/print/policyprint.jsp', appNo + '###' + plyNo + '###' + prodNo + '###' + prnNo + '###' + manualMrk + '###' + 'bd' + '###' + CVhlTyp + '###' + CDptCde, 700, 400, true, '');
                                        } else {
                                            window.open('/pcis/core/jsp/vch/print/policyprint.jsp');
                                            //helper.showModal('/pcis/core/jsp/vch/print/policyprint.jsp', appNo + '###' + plyNo + '###' + prodNo + '###' + prnNo + '###' + manualMrk + '###' + 'bd' + '###' + CVhlTyp + '###' + CDptCde, 700, 400, true, '');
                                        }
                                    }
                                }
                            } else {
                                tool.sendXmlByService(['policy.app_auditing_DW'], 'quickAppBaseBizAction', 'printPolicyToPlatform', appNo);
                                tool.alert(tool.getResultMsg());
                            }
                        } else {
                            //helper.showModal('/pcis/core/jsp/vch/print/policyprint.jsp', appNo + '###' + plyNo + '###' + prodNo + '###' + prnNo + '###' + manualMrk + '###' + 'bd' + '###' + CVhlTyp + '###' + CDptCde, 700, 400, true, '');
                            window.open('/pcis/core/jsp/vch/print/policyprint.jsp');
                        }
                    }
                } else {
                    // helper.showModal('/pcis/core/jsp/vch/print/policyprint.jsp', appNo + '###' + plyNo + '###' + prodNo + '###' + prnNo + '###' + manualMrk + '###' + 'bd' + '###' + CVhlTyp + '###' + CDptCde, 700, 400, true, '');
                    window.open('/pcis/core/jsp/vch/print/policyprint.jsp');
                }
            }
        }
    }
    window.printVouchers=printVouchers;
}();
", "JScript");


        }


        /// <summary>
        /// 出单后打印的方法实现
        /// </summary>
        /// <param name="doc"></param>
        static void printForAC(HTMLDocument doc)
        {

            // Hooks the print button of the print/policyprint.jsp window opened from the
            // 'policy.app_auditing_DW' grid, and needs exactly one selected row in window.opener.
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            if (!doc.url.Contains("print/policyprint.jsp"))
            {
                return;
            }
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            // The eight attrNode fields are set as window.dialogArguments before getParams() runs.
            // The script then reads PARAMS[5] and PARAMS[7], which in attrNode hold 'bd' and
            // CDptCde. The printConfig entries for that print type, and the other values, are
            // copied onto window before the page's init().
            IHTMLWindow2 window = doc.parentWindow;
            // insType is '1' when plyNo has '0330' at index 7, and '0' otherwise. trim removes
            // leading and trailing whitespace, so a serial field holding only spaces counts as
            // empty. If anything in the try block throws, the catch path still reads the serial
            // number and calls Submit2, but runs plyprint() after submitting rather than before.
            window.execScript(@"
!function () {

    var selectData = new Array();
    selectData = window.opener.tool.getSelectedRows('policy.app_auditing_DW');
    if (selectData.length > 1) {
        alert('只能选择一条数据！');
        return;
    }
    if (selectData.length == 0) {
        alert('请选择一条数据！');
        return;
    }
    var appNo = selectData[0].getDWCol('CAppNo').getValue();
    var plyNo = selectData[0].getDWCol('CPlyNo').getValue();
    var prodNo = selectData[0].getDWCol('CProdNo').getValue();
    var prnNo = selectData[0].getDWCol('CPrnNo').getValue();	 //单证号
    var manualMrk = selectData[0].getDWCol('CManualMrk').getValue();	//手工录入单
    var CVhlTyp = selectData[0].getDWCol('CVhlTyp').getValue();//车辆种类细分
    var CDptCde = selectData[0].getDWCol('CDptCde').getValue();//机构
    var attrNode = appNo + '###' + plyNo + '###' + prodNo + '###' + prnNo + '###' + manualMrk + '###' + 'bd' + '###' + CVhlTyp + '###' + CDptCde;
    window.dialogArguments = attrNode;
    getParams();
    var printType = PARAMS[5];
    var CDptCde = PARAMS[7];
    var SPLIT_FLAG = '###';
    var ignoreType = printConfig[printType].type;//不需要加载的大类
    var ignoreTemplate = printConfig[printType].template;//不需要加载的模板
    var notneeduse = printConfig.notneeduse; //不需要消耗的模板
    window.printType = printType;
    window.CDptCde = CDptCde;
    window.SPLIT_FLAG = SPLIT_FLAG;
    window.ignoreType = ignoreType;
    window.ignoreTemplate = ignoreTemplate;
    window.notneeduse = notneeduse;
    init();
    var table = document.getElementById('dw_body_table_vch.print_DW');
    var inputs = table.getElementsByTagName('input');
    var insType = (plyNo.substr(7,4) == '0330') ? '1' : '0';
    var print = null;
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].value == '打 印') {
            print = inputs[i];
            break;
        }
    }
    print.onclick = printonClick;

    function printonClick() {
    try {
        dwManager.activeDWName = 'vch.print_DW'; plyprint();
        var printNo = document.getElementById('editer_vch.print_DW_CPrnNo').value;//印刷号
        printNo = trim(printNo);
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(appNo, plyNo, insType, printNo);
        //dwManager.activeDWName = 'vch.print_DW';plyprint(); 
        print.onclick = printonClick;
    }
    catch (e) {
        var printNo = document.getElementById('editer_vch.print_DW_CPrnNo').value;//印刷号
        printNo = trim(printNo);
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(appNo, plyNo, insType, printNo);
        dwManager.activeDWName = 'vch.print_DW';plyprint(); 
        print.onclick = printonClick;
        
    }
}
    function trim(str){
        return str.replace(/(^\s*)|(\s*$)/g, '');
    }
}();

", "JScript");


        }



        /// <summary>
        /// Hooks the '打印' button on the '单证打印查询' page whose URL contains 'printer'; the printable
        /// rows sit in a child frame named 'target1'.
        /// </summary>
        public static void printForXZHLH(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            if (!doc.url.Contains("printer"))
            {
                return;
            }
            if (!doc.title.Equals("单证打印查询"))
            {
                return;
            }
            // add() runs only once frames[0], its document and jQuery's $ exist. It scans the rows
            // whose cell reads '保单', and the last '打印' button in the sixth cell of the last such
            // row becomes Btn. insType is '1' when that row's second cell contains '交', else '0'.
            // The policy number comes from the element after the second 'control-label text-right'
            // label, and the application number is sent empty. An empty serialNumber1 field stops
            // the click before the original handler runs.
            IHTMLWindow2 window = doc.parentWindow;
            // The window.runed122 flag makes the script run once per window, even when the
            // document-complete handling fires again. The interval keeps running every 2000 ms for
            // as long as the page is open. The print button's own handler is kept on the button
            // the first time, and the new handler runs it before it hands the numbers on.
            window.execScript(@"
!function () {
    if (!window.runed122) {
        window.runed122 = true;
    }
    else {
        return;
    }
    var timer = setInterval(function () {
        var frame = window.frames[0];
        if ('undefined' != typeof frame && 'undefined' != typeof frame.document && 'undefined' != typeof $) {
           add();
        }

    }, 2000)

    function add() {
        var frame = window.frames['target1'];
        var table=frame.document.getElementsByClassName('table table-hover');
        var tds = frame.document.getElementsByTagName('td');
        var Btn = null;
        var insType = null;
        for (var i = 0; i < tds.length; i++) {
            if (tds[i].innerText == '保单') {
                var tr = tds[i].parentElement;
                var td = tr.getElementsByTagName('td');
                var butn=td[5].getElementsByTagName('button');
                insType = (td[1].innerText.indexOf('交') > -1) ? '1' : '0';
                for (var m = 0; m < butn.length; m++) {
                    if (butn[m].innerText == '打印') {
                        Btn = butn[m];
                    }
                }
            }
        }
        var printClick = Btn.printClick || (Btn.printClick = Btn.onclick);
        Btn.onclick = function () {
            var tbdNo = '';
            var bdNo = frame.document.getElementsByClassName('control-label text-right')[1].nextElementSibling.innerText;
            var printNo = frame.document.getElementById('serialNumber1').value;//印刷流水号
            if (printNo == null || printNo == '') {
                alert('您未输入印刷流水号，不能体验打印抓单功能！');
                return;
            }
            printClick.call(Btn);
            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
        }
    }

}();
", "JScript");
        }

        /// <summary>
        /// Hooks a print button in a nested frame: the second frame of doc must hold at least three
        /// frames, and the second of those must be titled '暂存单查询结果展示页面'.
        /// </summary>
        public static void printForCAZE(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            // frames.item takes its index by reference as an object, so the index 1 is held in
            // object variables.
            object index = 1;
            object index1 = 1;
            var frame = doc.frames.item(ref index) as IHTMLWindow2;
            var doc1 = (frame.document) as HTMLDocument;
            if (doc1.frames.length < 3)
            {
                return;
            }
            var frame1 = doc1.frames.item(ref index1) as IHTMLWindow2;
            if (!frame1.document.title.Equals("暂存单查询结果展示页面"))
            {
                return;
            }
            var doc2 = frame1.document as HTMLDocument;
            if (doc2 == null)
            {
                return;
            }
            IHTMLWindow2 win = doc2.parentWindow;
            // The button is the last child of the first child of the element that contains
            // 'tr_visaCode', and its onclick is replaced rather than wrapped. Clicks do nothing
            // unless visaCodeName contains '保险单'; indexOf's -1 equals '-1' under loose comparison.
            // insType is '1' when certiNo has '0507' at index 1, so 'P0507...' gives '1'. An empty
            // visaSerialNo stops the submit.
            win.execScript(@"
!function () {
    var BtInput;
    var BtInput = document.getElementById('tr_visaCode').parentElement.firstChild.lastChild;
    //var BtInput = document.getElementsByClassName('btn btn-default pull-right my-btn-yellow isPrint')[0];
    BtInput.onclick = function () {
        //print1();
        var visaCodeName = document.getElementById('visaCodeName').value;
        if(visaCodeName.indexOf('保险单')=='-1'){
          return;
        }
        var tbdNo = '';
        var bdNo = document.getElementById('certiNo').value;
        //var bdNo = document.getElementById('hidden').value;
        var insType = (bdNo.substr(1, 4) == '0507') ? '1' : '0';
        var printNo = document.getElementById('visaSerialNo').value;//印刷流水号
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
    }
}();
", "JScript");
        }


        /// <summary>
        /// Adds a '提交' button to each risk row of the processProduct.do page, three frames deep,
        /// following frame index 0 at each level. Unlike the print hooks, it is not gated by
        /// AllowPrintJS and sends no serial number.
        /// </summary>
        static void AddButtonForTA(HTMLDocument doc)
        {
            // Each level needs at least one frame and a non-null first frame; otherwise the method
            // just returns.
            if (doc.frames.length < 1)
            {
                return;
            }
            object index = 0;
            IHTMLWindow2 frame1 = doc.frames.item(ref index) as IHTMLWindow2;
            if (frame1 == null)
            {
                return;
            }
            HTMLDocument doc1 = (frame1.document) as HTMLDocument;
            if (doc1.frames.length < 1)
            {
                return;
            }
            object index1 = 0;
            IHTMLWindow2 frame2 = doc1.frames.item(ref index1) as IHTMLWindow2;
            if (frame2 == null)
            {
                return;
            }
            HTMLDocument doc2 = (frame2.document) as HTMLDocument;
            if (doc2.frames.length < 1)
            {
                return;
            }
            object index2 = 0;
            IHTMLWindow2 frame3 = doc2.frames.item(ref index2) as IHTMLWindow2;
            if (frame3 == null)
            {
                return;
            }
            HTMLDocument doc3 = (frame3.document) as HTMLDocument;

            // The innermost URL must contain both 'processProduct.do' and 'policyNo'.
            if (!frame3.document.url.Contains("processProduct.do"))
            {
                return;
            }
            if (!frame3.document.url.Contains("policyNo"))
            {
                return;
            }
            if (doc3 == null)
            {
                return;
            }

            // The script is added as a script element appended to the body, so it runs inside
            // doc3.
            IHTMLElement scriptElement = doc3.createElement("script");
            //默认为text/javascript
            scriptElement.setAttribute("type", "text/javascript", 1);
            // addBtn skips the header row at index 0 and inserts the button at the start of each
            // later row's second cell. Every button shares the id 'bxzsbtn', so a repeated
            // injection finds it and adds no more. A click reads the value of the second child of
            // that row's second cell as the policy number. insType is '1' when characters 7 to 10
            // are '0801' or '0881', and Submit is called with an empty application number.
            scriptElement.setAttribute("text", @"
var table = null;
function btnOnClick(obj)
{   
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[1].children[1].value;
    var insType = (bdNo.substring(7,11) == '0801' || bdNo.substring(7,11) == '0881') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    table = document.getElementById('RiskItem');
    var trs = table.rows;
    var l = trs.length;
    if (l < 1) {
        return;
    }
    for (var i = 1; i < l; i++) {
        var tr = trs[i];
        tds = tr.cells;
        var td = tds[1];
        if (td!=null) {
            td.insertAdjacentHTML('afterBegin', '<input id=\'bxzsbtn\' type=\'button\' value=\'提交\' title=\'出单工作台\' onclick=\'btnOnClick(this);\' style=\'height:16px; margin-right:10px; color:white; background-color:brown; border: none;\' />');
        }
    }
}
addBtn();
", 1);
            ((IHTMLDOMNode)doc3.body).appendChild((IHTMLDOMNode)scriptElement);
        }

    }
}
