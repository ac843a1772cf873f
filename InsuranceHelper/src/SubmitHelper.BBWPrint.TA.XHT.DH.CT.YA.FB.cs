/*
 * Injects JScript into particular insurance web pages, shown as MSHTML documents, so that printing
 * a policy, or clicking an added submit button, also sends the policy's numbers to
 * window.top.myExtension through Submit or Submit2. Each static method returns early unless the
 * document's URL, title or frame layout matches one page. It then calls execScript on the window
 * whose global scope should receive the functions. The print hooks stop when
 * MyApplication.CustomizeInfo.AllowPrintJS is false, while RewritePageBBW and the button-adding
 * methods don't read that flag. printForBBW_01 and printForBBW work as a pair: the listing page
 * stores the print arguments on window.attrNode and opens the print page, which reads them back
 * through window.opener.
 */
using System;
using System.Linq;
using mshtml;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Timers;
using Newtonsoft.Json.Linq;
using System.Web;
using Newtonsoft.Json;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        /// <summary>
        /// 北京网约车专用
        /// 改掉客户方打印保单方式--直接调用打印保单方法
        /// </summary>
        /// <param name="doc"></param>
        static void printForBBW_01(HTMLDocument doc)
        {
            // printForBBW checks the same flag, so turning it off disables both halves of the pair
            // together and the print page never looks for an opener value that wasn't set.
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            // The script only defines the function and assigns it to the window, so nothing runs
            // now; it takes effect the next time the page calls printVouchers.
            var win = ((DispHTMLDocument)doc).parentWindow;
            // This replaces the page's global printVouchers. It only takes the first selected row,
            // allows at most two rows merged, and those two must be one compulsory and one
            // commercial policy. It then opens policyprint.jsp without arguments, leaving the
            // modal's argument (with the merged numbers) on window.attrNode for printForBBW.
            win.execScript(
                @"
!function () {
    function printVouchers() {
        var selectData = new Array();
        selectData = tool.getSelectedRows('policy.app_auditing_DW');
        if (selectData.length == 0) {
            tool.alert('请选择数据！');
            return;
        }

        //var appNo  = tool.getAttrValue(dwName, 'CAppNo');
        //var plyNo  = tool.getAttrValue(dwName, 'CPlyNo');
        //var prodNo = tool.getAttrValue(dwName, 'CProdNo');
        //var prnNo = tool.getAttrValue(dwName, 'CPrnNo');//单证号
        //var manualMrk = tool.getAttrValue(dwName, 'CManualMrk');//手工录入单
        //var appNme = tool.getAttrValue(dwName, 'CAppNme');//投保人
        //var insuredNme = tool.getAttrValue(dwName, 'CInsuredNme');//被保人	
        // 默认取选中的第1条数据
        var appNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CAppNo\']').text;
        var plyNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CPlyNo\']').text;
        var prodNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CProdNo\']').text;
        var prnNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CPrnNo\']').text;//单证号
        var manualMrk = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CManualMrk\']').text;//手工录入单
        var appNme = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CAppNme\']').text;//投保人
        var insuredNme = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CInsuredNme\']').text;//被保人
        var nVat = selectData[0].dataObj.selectSingleNode('attribute[@name =\'NVat\']').text;//增值税

        //if(typeof(appNo) == 'undefined' || appNo == null || appNo == 'null'){
        if (false) {
            //tool.alert('请选择记录');
        } else {
            //wangfang 2011.07.14 北京平台要求：拒绝缴纳税款的征收处理（1）	系统中可以生成有效保单，但不能打印保单等纸质凭证。
            //VsTax.CVsTaxMrk 缴税标志
            //01 拒绝缴纳	
            //02 同意缴纳	
            //03 已经缴纳	
            //只有北京平台的产品：030001机动车交强险，030003交强险摩托车定额保险  prodNo
            if (isBjSubDpt_(subSidiary) && (prodNo == PHCC_PROD_030001_ || prodNo == PHCC_PROD_030005_)) {
                if (tool.sendXmlByService(['policy.app_auditing_DW'], 'policyQueryBizAction', 'queryCVsTaxMrk', plyNo)) {
                    var returnValue = tool.getResultMsg();
                    if (returnValue == 'false') {
                        tool.alert('保单号为' + plyNo + '的单据拒绝缴纳税款，不能打印保单等纸质凭证！', 400, 200);
                        return;
                    }
                }
            }
            // 商业交强合并打印
            if (selectData.length > 1) {
                if (selectData.length > 2) {
                    tool.alert('只允许合并打印两张保单，请重选');
                    return;
                }
                var linkedApp = '';
                var linkedPly = '';
                var includeJQ = false; // 包含交强
                var includeSY = false; // 包含商业
                for (var i = 0; i < selectData.length; i++) {
                    var _appNo = selectData[i].dataObj.selectSingleNode('attribute[@name =\'CAppNo\']').text;
                    var _plyNo = selectData[i].dataObj.selectSingleNode('attribute[@name =\'CPlyNo\']').text;
                    var _prodNo = selectData[i].dataObj.selectSingleNode('attribute[@name =\'CProdNo\']').text;

                    if (isJiaoQiang(_prodNo)) {
                        includeJQ = true;
                    }
                    if (isShangYe(_prodNo)) {
                        includeSY = true;
                    }

                    linkedApp += (',' + _appNo);
                    linkedPly += (',' + _plyNo);
                }
                linkedApp = linkedApp.substring(1, linkedApp.length);
                linkedPly = linkedPly.substring(1, linkedPly.length);

                if (includeJQ && includeSY) {
                    if (!tool.sendXmlByService([], 'validateBizAction', 'validLinkedPrint', linkedApp)) {
                        tool.alert('多单合并打印时，投保人、被保险人、被保险车辆信息（包括车主、车牌、发动机号码、车架号、初登日期）、保险期限、渠道必须一致', 400, 200);
                        return false;
                    }
                } else {
                    tool.alert('多单合并打印时，交强险与商业险必选。请重选');
                    return false;
                }
                appNo = linkedApp;
                plyNo = linkedPly;
            }
            //helper.showModal('/pcis/core/jsp/vch/print/policyprint.jsp', appNo + '###' + plyNo + '###' + prodNo + '###' + 'list' + '###' + prnNo + '###' + manualMrk + '###' + appNme + '###' + insuredNme + '###' + nVat, 700, 400, true, '');
            window.attrNode = appNo + '###' + plyNo + '###' + prodNo + '###' + 'list' + '###' + prnNo + '###' + manualMrk + '###' + appNme + '###' + insuredNme + '###' + nVat;
            window.open('/pcis/core/jsp/vch/print/policyprint.jsp');
            //document.getElementById('filter_policy.app_auditing_DW_CSlsNme').value=appNo + '###' + plyNo + '###' + prodNo + '###' + 'list' + '###' + prnNo + '###' + manualMrk + '###' + appNme + '###' + insuredNme + '###' + nVat;
        }
    }
    window.printVouchers = printVouchers;
}();
", "JScript");
        }

        /// <summary>
        /// 改掉北京网约车 "投保暂存单查询"界面,显示 "修改" 按钮
        /// </summary>
        /// <param name="doc"></param>
        static void RewritePageBBW(HTMLDocument doc)
        {
            // The method acts only when the URL contains this fixed host string. After that the
            // frame count, the frame's type and its title narrow it to the one query page.
            if (!doc.url.Contains("10.0.1.28"))
                return;

            // Frame index 3 is read below, and a page with fewer than five frames is taken as not
            // the expected layout, so the method returns before indexing.
            if (doc.frames.length < 5)
                return;
            // frames.item takes its index by ref as an object, so the number is boxed into a
            // variable first.
            object indo = 3;
            var framWin = doc.frames.item(ref indo) as IHTMLWindow2;
            if (framWin == null)
                return;
            // Only the frame titled 投保暂存单查询 is patched; any other page loaded into that frame slot
            // is left alone.
            var frameDoc = framWin.document as HTMLDocument;
            if (!frameDoc.title.Equals("投保暂存单查询"))
                return;
            // The script runs in the frame's own window, so gotoEdit and query replace the frame's
            // globals rather than the top window's. gotoEdit looks up the branch for the fixed
            // department code '4513', fills isSucc and CBsnsTyp only for the ZJ agent case, opens
            // ply_main.jsp in a new window with the selected CAppNo and TUpdTm in the query
            // string, and always reruns query afterwards to refresh the unsubmitted list.
            var win = frameDoc.parentWindow;
            win.execScript(
                @"
!function () {
    function gotoEdit() {

        //根据机构代码获取分公司编码     

        if (tool.sendXmlByServiceNoCheck([], 'policyAppBizAction', 'checkCdeptByCdptCde', '4513')) {
            subSidiary = tool.getResultMsg();
        }
        //如果用户的上级机构为浙江分公司，是否为远程见费出单用户


        if (subSidiary == PHCC_DPT_ZJ_) {
            tool.sendXmlByServiceNoCheck([], 'policyAppBizAction', 'checkBelongToAgent', '4513');
            isAgent = tool.getResultMsg();
        }
        if (subSidiary == PHCC_DPT_ZJ_ && isAgent == 'Y') {     //判断是否为浙江分公司 ，并且该用户为见费出单用户
            var isSucc = PHCC_CFINTYP_3_;
            var CBsnsTyp = BSTYPE_1933;
        } else {
            var isSucc = '';
            var CBsnsTyp = '';
            var CChaType = '';
        }
        //查询选中的行的申请单号
        var vCAppNo = tool.getSelectedValueByName('policy.app_notsubmit_DW', 'CAppNo');
        var tUpdTm = tool.getSelectedValueByName('policy.app_notsubmit_DW', 'TUpdTm');
        if (typeof (vCAppNo) == 'undefined' || vCAppNo == null || vCAppNo == '') {
            tool.alert('请选择要修改的记录');
        } else {
            var scene = 'PLY_APP_MODIFY_UNSUBMIT_SCENE';
            var jsp = '/pcis/policy/universal/ply_main.jsp';
            var returnValue = window.open(jsp + '?scene=' + scene + '&appNo=' + vCAppNo + '&updTm=' + tUpdTm + '&isSucc=' + isSucc + '&CBsnsTyp=' + CBsnsTyp + '&CChaType=' + CChaType, null, 1024, 768);
            //var returnValue = helper.showModal(jsp + '?scene=' + scene + '&appNo=' + vCAppNo + '&updTm=' + tUpdTm + '&isSucc=' + isSucc + '&CBsnsTyp=' + CBsnsTyp + '&CChaType=' + CChaType, null, 1024, 768);
            if (returnValue && returnValue['submitFlag'] == true) {
                tool.deleteRow('policy.app_notsubmit_DW', false, false, true); //不提示的方式下删除一行数据
            }
        }
        query();
    }
    function query() {
        if (tool.sendXmlByService(['policy.app_notsubmit_DW'], 'policyQueryBizAction', 'qryUnsubmitList', 'sysCde=POLY_AUTO###appType=A')) {
            var msg = tool.getResultMsg();
            if (msg) tool.alert(msg);
        }
    }
    window.query = query;
    window.gotoEdit = gotoEdit;
}();
", "JScript");
        }
        /// <summary>
        /// 北京网约车专用
        /// 改掉点击打印后打开的客户方空白页，修改为改页面已加载前函数注入
        /// </summary>
        /// <param name="doc"></param>
        static void printForBBW(HTMLDocument doc)
        {
            // This runs in the window opened by the printVouchers that printForBBW_01 installs.
            // The script reads the selected rows through window.opener.tool and the argument
            // string through window.opener.attrNode, so it needs that listing page as its opener.
            if (!doc.url.Contains("policyprint.jsp"))
                return;
            // With the flag off, printVouchers was never replaced, so there is no opener state to
            // read and the page keeps its own behaviour.
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            // The submitted values come from the first selected row only. When two policies were
            // merged, appNo and plyNo passed to Submit2 are that row's, while attrNode carries the
            // comma-joined pair.
            var win = ((DispHTMLDocument)doc).parentWindow;
            // The script takes the '###'-joined attribute string the print page expects from the
            // opener, puts it on window.attrNode before calling init(), and then replaces the print
            // button's click handler. The handler first passes the application number, policy
            // number, insurance type ('1' when the product name contains 交, else '0') and print
            // serial number to the workstation. Only after that does it run the portal's plyprint.
            win.execScript(
            @"
!function () {
    var selectData = new Array();
    selectData = window.opener.tool.getSelectedRows('policy.app_auditing_DW');

    var appNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CAppNo\']').text;
    var plyNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CPlyNo\']').text;
    var prodNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CProdNo\']').text;
    var prnNo = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CPrnNo\']').text;//单证号
    var manualMrk = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CManualMrk\']').text;//手工录入单
    var appNme = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CAppNme\']').text;//投保人
    var insuredNme = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CInsuredNme\']').text;//被保人
    var nVat = selectData[0].dataObj.selectSingleNode('attribute[@name =\'NVat\']').text;//增值税

    var attrNode = window.opener.attrNode;
    window.attrNode = attrNode;
    init();


    var cinsType = selectData[0].dataObj.selectSingleNode('attribute[@name =\'CProdNmeCn\']').text;//保险类别（商业、交强）
    insType = (cinsType.indexOf('交') > -1) ? '1' : '0';



    var table = document.getElementById('dw_body_table_vch.print_DW');
    var inputs = table.getElementsByTagName('input');
    var print = null;
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].value == '打 印') {
            print = inputs[i];
            break;
        }
    }
    print.onclick = printonClick;

    function printonClick() {
        var printNo = document.getElementById('editer_vch.print_DW_CPrnNo').value;//印刷号
        window.top.myExtension.Submit2(appNo, plyNo, insType,printNo);
        print.onclick = printonClick;
        dwManager.activeDWName = 'vch.print_DW'; plyprint();
        print.onclick = printonClick;
    }
}();

", "JScript");
        }
        /// <summary>
        /// Hooks the batch print button, the first input inside element ButtonId2. The handler
        /// takes the value of the first checked checkbox in fm.checkboxSelect. For values other
        /// than 5 or 6 it only calls printPolicy. For 5 or 6 it first calls Submit2 with an empty
        /// application number, then printPolicy. For example v = 6 gives insType '0' and v = 5
        /// gives '1'. The policy number is the whole fm.policyNoPrintStr value and the serial
        /// number is the batch's start serial.
        /// </summary>
        public static void printForTA(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            //这里加点击按钮事件
            if (!doc.url.Contains("processPolicyBatchPrint.do"))
                return;
            // Unlike the BBW methods, this uses HTMLDocument.parentWindow directly without the
            // DispHTMLDocument cast.
            var win = doc.parentWindow;
            win.execScript(@"
var tr=document.getElementById('ButtonId2');
var inputs=tr.getElementsByTagName('input'); //打印按钮ID
var print=inputs[0];
print.onclick = function () {
    var v=null;
    var checkBoxs=fm.checkboxSelect;
    for(var i=0;i<checkBoxs.length;i++)
    {
        if(checkBoxs[i].checked==true){
        v=checkBoxs[i].value;
        break; 
        }   
    }
        if(v!=5&&v!=6){ 
            printPolicy(fm);
            return;
        }
    var tbdNo = '';
    var bdNo = fm.policyNoPrintStr.value;
    var insType = (v == 6) ? '0' : '1';
    var printNo = fm.ggDocumentPrintDtoStartSerialNo.value;//印刷流水号
    window.top.myExtension.Submit2(tbdNo, bdNo, insType,printNo); 
    printPolicy(fm);
}

", "JScript");
        }

        /// <summary>
        /// 西华泰 在"投保单信息列表"界面上 添加提交按钮事件
        /// </summary>
        /// <param name="doc"></param>
        public static void AddButtonForXHT(HTMLDocument doc)
        {
            // printForXHT runs first and does its own flag, URL and form checks, so the print hook
            // can be installed even when this method returns early below.
            printForXHT(doc);
            if (!doc.url.Contains("ShakeHandsAction.do"))
                return;
            // The policy list is read from frame index 2. Its document is both searched for tables
            // and used as the target of the script.
            var frams = doc.frames;
            var childFrame = frams.item(2) as IHTMLWindow2;
            var childDocument = childFrame.document as HTMLDocument;
            var tables = childDocument.getElementsByTagName("table");
            // At least one table must exist before the script runs, and the script then works on
            // the element whose id is 'table'.
            if (tables.length < 1)
                return;
            var win = childDocument.parentWindow;
            // addBtn returns when an element with id bxtxsbtn already exists. Every added button
            // gets that id, so running this again adds nothing. Buttons go only into rows whose
            // fourth cell contains 已生成, skipping the header row. bxtxOnClick sends the row's first
            // cell as the policy number, with an empty application number, and gives type '1' when
            // the second cell contains '1002', else '0'.
            win.execScript(
                @"
function bxtxOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].innerText;
    var TdinsType= tds[1].innerText;
    var insType = (TdinsType.indexOf('1002') > -1) ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}

window.bxtxOnClick=bxtxOnClick;
function addBtn() {
    var bxtxsbtn=document.getElementById('bxtxsbtn');
    if(bxtxsbtn){
        return;
    }
    var table = document.getElementById('table');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 1; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[0];
        var td3=tr.cells[3];
        if(td3.innerText.indexOf('已生成') > -1){
            td.style.textAlign = 'right';
            td.insertAdjacentHTML('beforeEnd', '<input id=\'bxtxsbtn\' type =\'button\' value =\'提交\' title =\'出单工作台\' onclick =\'bxtxOnClick(this);\' style =\'height:16px; float:right; color:white; background-color:brown; border: none;\' />');
        }
    }
}
addBtn();
", "JScript");

        }
        /// <summary>
        /// 西华泰打印功能
        /// </summary>
        /// <param name="doc"></param>
        public static void printForXHT(HTMLDocument doc)
        {
            // Unlike printForBBW and printForYA, this handler prints first through
            // topVehiclePrint('/htcsp') and only then submits.
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            if (!doc.url.Contains("ShakeHandsAction.do"))
                return;
            // Uses the same frame index as AddButtonForXHT, and the script runs only if that frame
            // holds vehiclePrintForm.
            var frams = doc.frames;
            var childFrame = frams.item(2) as IHTMLWindow2;
            var childDocument = childFrame.document as HTMLDocument;
            var vehiclePrintForm = childDocument.getElementById("vehiclePrintForm");
            if (vehiclePrintForm == null)
                return;
            var win = childDocument.parentWindow;
            // The handler replaces the onclick of the first input in vehiclePrintForm whose value
            // is 打印. It calls Submit2 only when the channel text is exactly 保单正本. Commas are
            // removed from the policy number, so '12,34' becomes '1234'. insType is '0' when
            // visacode's text contains 商, else '1'.
            win.execScript(
                @"
!function () {
    var BtInput;
    var id = document.getElementById('vehiclePrintForm');
    var inputs = id.getElementsByTagName('input');
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].value == '打印') {
            BtInput = inputs[i];
            break;
        }
    }
    //var BtInput = document.getElementsByClassName('btn btn-default pull-right my-btn-yellow isPrint')[0];
    BtInput.onclick = function () {
        topVehiclePrint('/htcsp');
        var Channel = vehiclePrintForm.channel.innerText;
        if (Channel != '保单正本') {
            return;
        }
        var tbdNo = '';
        var bdNo = vehiclePrintForm.plyno.value.replace(/,/g, '');
        //var bdNo = document.getElementById('hidden').value;
        var sect = document.getElementById('visacode').innerText;
        var insType = (sect.indexOf('商') > -1) ? '0' : '1';
        var printNo = vehiclePrintForm.printno.value;//印刷流水号

        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);

    }
}();
", "JScript");
        }
        /// <summary>
        /// Acts only on the originalPOCPrint page with this exact title. The script replaces the
        /// print button's onclick with a handler that only submits and calls no print function
        /// itself. An empty visaSerialNo shows an alert and returns without calling Submit2.
        /// insType is '0' when the visaCode text contains 商, else '1'.
        /// </summary>
        public static void printForDH(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            if (!doc.url.Contains("originalPOCPrint"))
                return;
            if (!doc.title.Equals("车险承保系统-鼎和保险"))
                return;
            var win = doc.parentWindow;
            win.execScript(
                @"
!function () {
    var Btn = document.getElementById('print');
    Btn.onclick = function () {
        var tbdNo = '';
        var bdNo = document.getElementsByName('policyNo')[0].value;
        var visaCode=document.getElementsByName('visaCode')[0].innerText;
        var insType = (visaCode.indexOf('商') > -1) ? '0' : '1';
        var printNo=document.getElementsByName('visaSerialNo')[0].value;//印刷流水号
        if(printNo==null || printNo==''){
            alert('您未输入印刷流水号，不能体验打印抓单功能！');
            return;
        }
        window.top.myExtension.Submit2(tbdNo, bdNo, insType,printNo);
    }
}();
", "JScript");
        }
        /// <summary>
        /// Not gated by AllowPrintJS. After a 2000 ms delay the script places a 显示提交 button after
        /// policyClick unless bxzsshowbtn already exists. btnOnClick and addBtn are defined inside
        /// the timeout callback, so they are published on window for the inline onclick attributes
        /// to find.
        /// </summary>
        public static void AddButtonForCT(HTMLDocument doc)
        {
            if (!doc.url.Contains("policy/front/history/index"))
                return;
            var win = doc.parentWindow;
            // addBtn adds a 提交 button after each non-empty link in the second cell of every row of
            // the second table inside 'data', and returns when a bxzsbtn already exists. Link text
            // with '0801' at characters 7 to 10, such as 'ABCDEFG0801', gives type 1, else 0.
            // Because the button's parent is the cell, tds[0] is that cell's first child element,
            // and its trimmed text is sent as the policy number; type + '' turns the number into a
            // string.
            win.execScript(
                @"

!function () {
    setTimeout(function () {
        var btn = document.getElementById('policyClick');
        if (btn) {
            var btn_ = document.getElementById('bxzsshowbtn');
            if (btn && !btn_)
                btn.insertAdjacentHTML('afterEnd', ""<input id = 'bxzsshowbtn' type = 'button' value = '显示提交' onclick = 'addBtn();' style = 'height:30px; margin-left:50px; color:red; background-color:red; border: none'/>"");
        }
        function btnOnClick(obj, type) {
            var tr = obj.parentElement;
            var tds = tr.children;
            var bdNo = tds[0].innerText.trim();
            window.top.myExtension.Submit('', bdNo, type + '');
        }
        
        function addBtn() {
            if(document.getElementById('bxzsbtn'))
            return;
            var data = document.getElementById('data');
            var tables = null;
            if (data) {
                tables = data.getElementsByTagName('table');
            }
            var trs = tables[1].rows;
            var l = trs.length;
            if (l < 1) {
                return;
            }
            for (var i = 0; i < l ; i++) {
                var tr = trs[i];
                var td = tr.cells[1];
                var a = td.getElementsByTagName('a');
        
                for (var j = 0; j < a.length; j++) {
                    if (a[j].innerText.length > 0) {
                        if (a[j].innerText.substr(7, 4) == '0801') {
                            a[j].insertAdjacentHTML('afterEnd', ""<input id = 'bxzsbtn' type = 'button' value = '提交' title = '出单工作台' onclick = 'btnOnClick(this, 1);' style = 'height:15px; margin-right:10px; color:red; background-color:transparent; border: none;'/>"");
                        }
                        else {
                            a[j].insertAdjacentHTML('afterEnd', ""<input id = 'bxzsbtn' type = 'button' value = '提交' title = '出单工作台' onclick = 'btnOnClick(this, 0);' style = 'height:15px; margin-right:10px; color:red; background-color:transparent; border: none;'/>"");
                        }
                    }
        
                }
            }
        }
        window.btnOnClick = btnOnClick;
        window.addBtn = addBtn;
    }, 2000);
}();
", "JScript");
        }
        /// <summary>
        /// Acts only on the printer page titled 单证查询. The script retries every second until
        /// tb_printlist exists and then appends ';bxtx_submit(this);' to each link's onclick
        /// attribute. The page's own handler therefore runs before the submit.
        /// </summary>
        public static void printForCT(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            if (!doc.url.Contains("ipartner/print/printer"))
                return;
            if (!doc.title.Equals("单证查询"))
                return;
            var win = doc.parentWindow;
            // Submit acts only for rows whose first cell reads exactly 交强险保险单 or 商业车险保险单, with '1'
            // for the one containing 交. The policy number comes from the page-level policyNoS
            // input, not from the row, and the serial number from the first input in the row's
            // fourth cell.
            win.execScript(
                @"
!function () {
    
    var table = null;
    timeTick();
    function timeTick() {
        setTimeout(function () {
            var i = 0;
            if (i < 10 * 2) {
                table = document.getElementById('tb_printlist');
                if (!table)
                    timeTick();
                else
                    bindF();
            }
            i++;
        }, 1000);
    }
    function bindF(){
        var myAs = table.getElementsByTagName('a');
        for (var i = 0; i < myAs.length; i++) {
            var clickStr = myAs[i].getAttribute('onclick');
            myAs[i].setAttribute('onclick', clickStr + ';bxtx_submit(this);');
        }
        function Submit(obj) {
            var tr = obj.parentElement.parentElement;
            var tds = tr.children;
            var judge = tds[0].innerText;   //判断选择类型
            if(judge!='交强险保险单'&&judge!='商业车险保险单'){
               return;
            }
            var tbdNo='';   //投保单号
            var bdNo = document.getElementById('policyNoS').value;   //保单号
            var insType = (judge.indexOf('交') > -1) ? '1' : '0';    //判断保单类型
            var printNo=tds[3].getElementsByTagName('input')[0].value;   //印刷号
            window.top.myExtension.Submit2(tbdNo,bdNo,insType,printNo);
        }

        window.bxtx_submit = Submit;
    }
}();
", "JScript");
        }

        /// <summary>
        /// 登录-车商务-出单工作台
        /// </summary>
        public static void printForYA(HTMLDocument doc)
        {
            // The frame count and frame cast are preconditions only. The title check and the
            // script both use the top document, where the jqbutton2 and sybutton buttons are
            // expected.
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            if (doc.frames.length < 1)
                return;
            var frams = doc.frames;
            var childFrame = frams.item(0) as IHTMLWindow2;
            if (childFrame == null)
                return;
            var childDocument = childFrame.document as HTMLDocument;
            if (!doc.title.Equals("打印页面"))
                return;
            var win = doc.parentWindow;
            // Both handlers call Submit2 before subPolicyPrint, so a missing serial number stops
            // both the submit and the print. The sybutton path sends insType '0' with the
            // proposalbi, policybi and printNo_101 values and prints with code '04'. The jqbutton2
            // path sends '1' with the proposalci, policyci and printNo_201 values and prints with
            // '01'. When jqbutton2 is absent the script returns before touching either button.
            win.execScript(
            @"
!function () {
    var printjq = document.getElementById('jqbutton2');
    if (!printjq) {
        return;
    }
    var printsy = document.getElementById('sybutton');
    printsy.onclick = function () {
        var tbdNo = document.getElementById('proposalbi').innerText;
        var bdNo = document.getElementById('policybi').innerText;
        var insType = '0';
        var printNo = document.getElementById('printNo_101').value;
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请双击单证类型文本框获取印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
        subPolicyPrint(this, '04', '1');
    }
    if (!printsy) {
        return;
    }
    printjq.onclick = function () {
        var tbdNo = document.getElementById('proposalci').innerText;
        var bdNo = document.getElementById('policyci').innerText;
        var insType = '1';
        var printNo = document.getElementById('printNo_201').value;
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请双击单证类型文本框获取印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
        subPolicyPrint(this, '01', '1');
    }
}();
", "JScript");
        }

        /// <summary>
        /// 福禧
        /// </summary>
        /// <param name="doc"></param>
        static void AddButtonForFB(HTMLDocument doc)
        {
            // Not gated by AllowPrintJS. The host check, at least seven frames for index 6, and
            // the frame title 投保单显示列表 must all match before anything is injected.
            if (!doc.url.Contains("10.1.19.113"))
                return;
            if (doc.frames.length < 7)
                return;
            var frams = doc.frames;
            var childFrame = frams.item(6) as IHTMLWindow2;
            var childDocument = childFrame.document as HTMLDocument;
            if (!childDocument.title.Equals("投保单显示列表"))
                return;
            // The script runs in that frame's window. It skips row 0 and the last two rows and
            // requires at least four rows, so at least one row gets a button. With 6 rows, i = 1,
            // 2 and 3 get buttons, and 4 and 5 are skipped because they exceed 6 - 3. type is '1'
            // when characters 1 to 4 of the second cell equal '0507', else '0'. createBtn gives
            // each button its own bdNo and type through its arguments.
            childFrame.execScript(
            @"
!function () {
    //document.getElementById("").appendChild;
    var tables = document.getElementsByTagName('table');
    if (!tables || tables.length == 0)
        return;
    var trs = tables[0].rows;
    if (trs.length < 4)
        return;
    for (var i = 0; i < trs.length; i++) {
        if (i == 0 || i > trs.length - 3)
            continue;
        var td = trs[i].cells[1];
        var bdNo = td.innerText;
        var type = bdNo.substr(1, 4) == '0507' ? '1' : '0';
        var btn = createBtn('提交', bdNo, type);
        td.appendChild(btn);
    }


    //创建提交按钮
    function createBtn(name, bdNo, type) {
        var btnSubmit = document.createElement('input');
        btnSubmit.value = name;
        btnSubmit.name = 'bxtxbtn';
        btnSubmit.type = 'button';
        btnSubmit.style.cssText = 'height:18px; color:white; background-color:brown; border: none; margin-left: 15px';
        btnSubmit.onclick = function () {
            window.top.myExtension.Submit('', bdNo, type);
        };
        return btnSubmit;
    }

}();
", "JScript");
        }
    }

}
