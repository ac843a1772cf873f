/*
 * Injects JavaScript into pages of an insurance web system loaded in an mshtml HTMLDocument. Some
 * scripts add 提交 buttons to query-result tables; others hook print buttons. Both kinds read policy
 * data from table cells or form fields and pass it to window.top.myExtension.Submit or Submit2.
 * Each method first finds its target document by frame index, frame name, URL or title, and
 * returns early when the page does not match. Print hooks run through execScript and return at
 * once when CustomizeInfo.AllowPrintJS is false. Button adders append a script element with id
 * bxzsjs, and when the page rebuilds its controls they rebind handlers after clicks or by polling
 * a 'flag' attribute.
 */
using System.Web;
using System.Windows.Forms;
using static InsuranceHelper.MyApplication;
using mshtml;
namespace InsuranceHelper
{
    public partial class  SubmitHelper
    {
        //印刷流水号打印辅助功能
        static void printForYC_01(HTMLDocument doc)
        {
            // Print hooks are opt-in: nothing is injected unless CustomizeInfo.AllowPrintJS is
            // true.
            if (!CustomizeInfo.AllowPrintJS)
            {
                return;
            }
            // The target page sits in the fourth frame (index 3) of the top document, so fewer
            // than four frames means the expected frameset is not there.
            if (doc.frames.length < 4)
            {
                return;
            }
            // frames.item takes its index by ref as an object (a COM VARIANT), so the int is boxed
            // into a local first.
            object item = 3;
            var frame0 = (doc.frames.item(ref item)) as IHTMLWindow2;
            if (frame0 == null)
            {
                return;
            }
            var doc1 = frame0.document as HTMLDocument;
            // Only the policy list page whose URL contains vchplyedr.jsp gets the plyprint
            // function.
            if (!doc1.url.Contains("vchplyedr.jsp"))
            {
                return;
            }
            // The immediately invoked function defines plyprint and assigns it to window.plyprint,
            // so it takes the place of any page function with that name. It needs exactly one
            // selected row of vch.ply_base_DW and alerts otherwise. It reads that row's columns,
            // runs encodeURI twice on both names, and sets NEdrPrjNo to 0 when the CType filter is
            // '2'. It then opens policyprint.jsp as a 1024x768 modal page; that is the URL
            // printForYC matches on.
            string jsCode = @"
!function () {
    function plyprint() {
        var dwName = 'vch.ply_base_DW';
        var appNo = '';
        var plyNo = '';
        var prodNo = '';
        var edrNo = '';
        var prnSource = 'V7';
        var prnType = '*';
        var cCondition = '*';
        var edrPrjNo = '';
        var appName = '';
        var CInsuredNme = '';
        var CAffirmCde = '';//确认码
        var CQryCde = '';//查询码； 
        var cType = tool.getFilterValue('vch.ply_base_DW', 'CType');
        var rowObj = tool.getSelectedRows(dwName);
        if (rowObj != undefined && rowObj != '') {
            if (rowObj.length == 1) {
                prodNo = rowObj[
                    0
                ].getDWColByName('CProdNo').getValue();
                appNo = rowObj[
                    0
                ].getDWColByName('CAppNo').getValue();
                plyNo = rowObj[
                    0
                ].getDWColByName('CPlyNo').getValue();
                edrNo = rowObj[
                    0
                ].getDWColByName('CEdrNo').getValue();
                edrPrjNo = rowObj[
                    0
                ].getDWColByName('NEdrPrjNo').getValue();
                appName = encodeURI(encodeURI(rowObj[
                    0
                ].getDWColByName('CAppNme').getValue()));
                CInsuredNme = encodeURI(encodeURI(rowObj[
                    0
                ].getDWColByName('CInsuredNme').getValue()));
                CAffirmCde = rowObj[
                    0
                ].getDWColByName('CAffirmCde').getValue();
                CQryCde = rowObj[
                    0
                ].getDWColByName('CQryCde').getValue();
            } else {
                tool.alert('单证打印只能选择一张保单!');
                return;
            }
        } else {
            tool.alert('请选择一张保单!');
            return;
        }
        if (cType == '2') {
            edrPrjNo = 0;
        }
        helper.gotoModalPage('policyprint.jsp?CAppNo=' + appNo + '&CPlyNo=' + plyNo + '&CAffirmCde=' + CAffirmCde + '&CQryCde=' + CQryCde + '&CProdNo=' + prodNo + '&CEdrNo=' + edrNo + '&CPrnSource=' + prnSource + '&CPrnType=' + prnType + '&CCondition=' + cCondition + '&CAppNme=' + appName + '&CInsuredNme=' + CInsuredNme + '&NEdrPrjNo=' + edrPrjNo, [], false, 1024, 768);
        //helper.showModal('policyprint.jsp?CAppNo=' + appNo + '&CPlyNo=' + plyNo + '&CAffirmCde=' + CAffirmCde + '&CQryCde=' + CQryCde + '&CProdNo=' + prodNo + '&CEdrNo=' + edrNo + '&CPrnSource=' + prnSource + '&CPrnType=' + prnType + '&CCondition=' + cCondition + '&CAppNme=' + appName + '&CInsuredNme=' + CInsuredNme + '&NEdrPrjNo=' + edrPrjNo, [], 550, 390, true, '');
    }
    window.plyprint = plyprint;
}();
";
            // execScript runs the code at once in the frame's own window, so plyprint is defined
            // on that frame's window, not on the top window.
            IHTMLWindow2 htmlWindow2 = (doc1.parentWindow);
            htmlWindow2.execScript(jsCode, "JScript");
        }
        /// <summary>
        /// Hooks the 打印 button on the print page so that printing also hands the application
        /// number, policy number, type and print serial number to Submit2.
        /// </summary>
        public static void printForYC(HTMLDocument doc)
        {
            if (!CustomizeInfo.AllowPrintJS)//不允许
            {
                return;
            }
            // The page must match on both counts: its URL contains policyprint.jsp and its title
            // is exactly 打印.
            if (!doc.url.Contains("policyprint.jsp"))
            {
                return;
            }
            if (!doc.title.Equals("打印"))
            {
                return;
            }
          // The script flags the current print button (the first input in the last row of the
          // vch.print_DW body table) with flag="yes". Every 1.5 seconds it looks the button up
          // again. A button without the flag is one the page has rebuilt, and it is flagged and
          // given the new onclick. The button present at injection is only flagged. The interval
          // is never cleared. The handler refreshes the report and alerts and stops when the print
          // serial field is empty. insType is '0' when bdNo.substr(5, 3) is '036', else '1'; for
          // 'ABCDE036X' that gives '0'.
          string jsCode = @"
!function () {
    var tbody = document.getElementById('dw_body_table_vch.print_DW').firstChild;
    var printbtn = tbody.lastChild.getElementsByTagName('input')[0];
    printbtn.setAttribute('flag', 'yes');
    var time = setInterval(function () {
        var tbody = document.getElementById('dw_body_table_vch.print_DW').firstChild;
        var printbtn = tbody.lastChild.getElementsByTagName('input')[0];
        if (!printbtn.getAttribute('flag')) {
            printbtn.setAttribute('flag', 'yes');
            printbtn.onclick = function () {
                dwManager.activeDWName = 'vch.print_DW'; flashReport();
                var tbdNo = document.getElementById('editer_vch.print_DW_CAppNo').value;
                var bdNo = document.getElementById('editer_vch.print_DW_CPlyNo').value;
                var printNo = document.getElementById('editer_vch.print_DW_CPrnNo').value;
                if (!printNo) {
                    alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
                    return;
                }
                var insType = (bdNo.substr(5, 3) == '036') ? '0' : '1';
                window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
            }
        }
    }, 1500)
}();
";
            // Runs in the print page's own window, so document in the script is the print page.
            IHTMLWindow2 htmlWindow2 = (doc.parentWindow);
            htmlWindow2.execScript(jsCode, "JScript");
        }

/// <summary>
        /// 在主管控平台添加投保暂存单查询菜单的提交按钮
        /// </summary>
        /// <param name="doc"></param>
        static void AddButtonForHA(HTMLDocument doc)
        {
            // Same frameset guard as printForYC_01: the query page is the document in frame index
            // 3.
            if (doc.frames.length < 4)
            {
                return;
            }
            object item = 3;
            var frame0 = (doc.frames.item(ref item)) as IHTMLWindow2;
            if (frame0 == null)
            {
                return;
            }
            var doc1 = frame0.document as HTMLDocument;
            // The title must match exactly, and the result table must exist below, or there is
            // nothing to add buttons to.
            if (!doc1.title.Equals("投保暂存单查询"))
            {
                return;
            }
            var body = doc1.getElementById("dw_body_table_vhlQuick.vhl_quick_policy_DW");
            if (body == null)
            {
                return;
            }
            // The id bxzsjs is the marker checked before appending, so repeated calls on the same
            // page insert the code only once.
            var node = doc1.createElement("script");
            node.setAttribute("id", "bxzsjs"); node.setAttribute("type", "text/javascript");

            // btnOnClick climbs from the button to its row and reads cell 1 as tbdNo, cell 5 as
            // bdNo and cell 8 as the type. insType is '0' when the type contains '商', else '1'.
            // addBtn styles cell 1 of every row and skips the header row and rows whose cell 5 is
            // blank. It prepends a button to cell 1 of every other row. On load the script only
            // calls someBtnClick, so buttons first appear after a search or paging click. Each
            // such click runs the page's own action, then addBtn, then rebinds the five handlers.
            var code = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[1].innerText.trim();
    var bdNo = tds[5].innerText.trim();
    var type = tds[8].innerText.trim();
    var insType = (type.indexOf('商') > -1) ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var table = document.getElementById('dw_body_table_vhlQuick.vhl_quick_policy_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[1];
        td.style.textAlign = 'right';
        td.style.width='180px';
        if (i == 0) {
            //cell.innerHTML = ""<label style='width:50px')>台账</label>"";
            //cell.style.backgroundColor = '#FFFFFF';
        }
        else {
            if (tr.children[5].innerText.trim() == '') {
                continue;
            }
            td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
//因为这几个按钮点击时, 所绑定的事件会被取消, 所以每点击一次就重新注册事件(软通系统)
function someBtnClick() {
    var btnSearch = document.getElementById('btnQuery_vhlQuick.vhl_quick_policy_DW');        //搜索按钮
    var btnFirstPage = document.getElementById('btnFirstPage_vhlQuick.vhl_quick_policy_DW'); //首页
    var btnPrePage = document.getElementById('btnPrePage_vhlQuick.vhl_quick_policy_DW');     //上一页
    var btnNextPage = document.getElementById('btnNextPage_vhlQuick.vhl_quick_policy_DW');   //下一页
    var btnLastPage = document.getElementById('btnLastPage_vhlQuick.vhl_quick_policy_DW');   //末页
    btnSearch.onclick = btnSearch_click;
    btnFirstPage.onclick = btnFirstPage_click;
    btnPrePage.onclick = btnPrePage_click;
    btnNextPage.onclick = btnNextPage_click;
    btnLastPage.onclick = btnLastPage_click;
}
function btnSearch_click() {
    helper.query('vhlQuick.vhl_quick_policy_DW');  //搜索按钮初始事件函数
    addBtn();
    someBtnClick();
}
function btnFirstPage_click() {
    dwManager.activeDWName='vhlQuick.vhl_quick_policy_DW';dsSessionMgrNew('loadFirstPage','EAPForm','vhlQuick.vhl_quick_policy_DW'); 
    addBtn();
    someBtnClick();
}
function btnPrePage_click() {
    dwManager.activeDWName='vhlQuick.vhl_quick_policy_DW';dsSessionMgrNew('loadPreviousPage','EAPForm','vhlQuick.vhl_quick_policy_DW'); 
    addBtn();
    someBtnClick();
}
function btnNextPage_click() {
    dwManager.activeDWName='vhlQuick.vhl_quick_policy_DW';dsSessionMgrNew('loadNextPage','EAPForm','vhlQuick.vhl_quick_policy_DW');
    addBtn();
    someBtnClick();
}
function btnLastPage_click() {
    dwManager.activeDWName='vhlQuick.vhl_quick_policy_DW';dsSessionMgrNew('loadLastPage','EAPForm','vhlQuick.vhl_quick_policy_DW');
    addBtn();
    someBtnClick();
}
someBtnClick();
";
            // The third argument 1 is the mshtml case-sensitive flag. Setting text fills the
            // script body, which runs when the node is appended to the body.
            node.setAttribute("text", code, 1);
            // If an earlier call already inserted bxzsjs, the new node is never attached and the
            // handlers bound before stay in place.
            if (doc1.getElementById("bxzsjs") == null)
            {

                doc1.body.appendChild(node);
            }
        }
        /// <summary>
        //在主管控平台添加批量打印保单菜单的打印按钮添加事件
        /// </summary>
        /// <param name="doc"></param>
        static void AddButtonForXHA(HTMLDocument doc)
        {
            // This check comes before the path check below. The batch-print URL contains this host
            // string as a substring, so that page also gets window.onload replaced by an empty
            // function.
            if (doc.url.Contains("auto.sinosafe.com.cn"))
            {
                doc.parentWindow.execScript(@"window.onload = function(){};", "JScript");
            }
            // Only the batch policy print page goes on to the print hook.
            if (!doc.url.Contains("nonauto.sinosafe.com.cn/prpall/processPolicyBatchPrint.do"))
            {
                return;
            }

            PrintJSForXHA(doc);
        }

        /// <summary>
        /// Adds a click handler to the 打印 button inside #ButtonId2. jQuery bind adds a handler
        /// rather than replacing one, so the page's own print action still runs.
        /// </summary>
        static void PrintJSForXHA(HTMLDocument doc)
        {
            if (!CustomizeInfo.AllowPrintJS)//不允许
            {
                return;
            }
            // jQuery val() returns the value of the first checked checkboxSelect, so nothing is
            // sent unless that value is '1'. With no box checked it is undefined and the handler
            // returns. A non-empty dtoDocumentSerailNo is also required. insType is '1' when the
            // selected document type text contains '交', else '0'. tbdNo is sent empty, followed by
            // the policy number and the serial number.
            string jsCode = @"
!function () {
    jQuery('#ButtonId2 input[value=\'打印\']').bind('click', printBtnClick);

    function printBtnClick() {
        var checkBox=jQuery('input[name=\'checkboxSelect\']:checked').val();
        if(checkBox!='1'){
            return;
        }
        var tbdNo = '';
        var dtoPolicyNo = jQuery('input[name=\'dtoPolicyNo\']').val();
        var printNo = jQuery('input[name=\'dtoDocumentSerailNo\']').val();//起止流水号
        if(!printNo){
            return;
        }
        var ggDocumentPrintDtoDocumentTypeValue = jQuery('select[name=\'ggDocumentPrintDtoDocumentTypeValue\']').val();
        var insType = (ggDocumentPrintDtoDocumentTypeValue.indexOf('交') > -1) ? '1' : '0';
        window.top.myExtension.Submit2(tbdNo, dtoPolicyNo, insType, printNo);
    }
}();
";
            // execScript runs in the page window, so jQuery in the script is the page's own
            // instance.
            IHTMLWindow2 htmlWindow2 = (doc.parentWindow);
            htmlWindow2.execScript(jsCode, "JScript");
        }

        /// <summary>
        /// 在主管控平台添加提交按钮
        /// </summary>
        /// <param name="doc"></param>
        static void AddButtonForTP(HTMLDocument doc)
        {
            // Unlike the frame-3 pages, this query page sits in frame index 2 and keeps its
            // results in a nested child frame.
            if (doc.frames.length < 4)
            {
                return;
            }
            object item = 2;
            var frame0 = (doc.frames.item(ref item)) as IHTMLWindow2;
            if (frame0 == null)
            {
                return;
            }
            var doc1 = frame0.document as HTMLDocument;
            IHTMLWindow2 frame1 = null;
            // At least two nested frames must exist before they are searched by name.
            if (doc1.frames.length < 2)
            {
                return;
            }
            // Scans the child frames in order, and the first one named QueryResultFrame wins.
            for (int i = 0; i < doc1.frames.length; i++)
            {
                object index = i;
                var frame = (doc1.frames.item(ref index)) as IHTMLWindow2;
                if (frame.name == "QueryResultFrame")
                {
                    frame1 = frame;
                    break;
                }
            }
                if (frame1 == null)
                {
                    return;
                }
                var doc2 = frame1.document as HTMLDocument;

                // Without ResultTable the query results are not on the page yet, so nothing is
                // injected.
                var body = doc2.getElementById("ResultTable");
                if (body == null)
                {
                    return;
                }
                //创建script节点, 编写脚本, 添加到html body标签中运行
                var node = doc2.createElement("script");
                //设置一些script标签的属性
                node.setAttribute("id", "bxzsjs"); node.setAttribute("type", "text/javascript");
                //设置script标签内容(待执行的js代码)
                var code = @"
var table = null;
function btnOnClick(obj,type)
{   
    var td = obj.parentElement;   //元素所在的td
    var tr = td.parentElement;    //元素所在的tr
    var paramNo = tr.firstChild.firstChild.value;
    var policyNo = td.innerText;
    window.top.myExtension.Submit(paramNo, policyNo, type +'');
}
function addBtn() {
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    table = document.getElementById('ResultTable');
    var trs = table.rows;
    var l = trs.length;
    if (l < 2) {
        return;
    }
    if(trs[0].cells.length != 9) {
        return;
    }
    for (var i = 1; i < l; i++) {
        var tr = trs[i];
        tds = tr.cells;
        var td0 = tds[0];
        var td1 = tds[1];
        if (td0.innerText.length > 10) {
            td0.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
        if (td1.innerText.length > 0) {
            td1.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }

    }
}
addBtn();
";
                // addBtn returns when any element with id bxzsbtn exists, so rows get buttons once
                // per page load. It needs at least two rows and exactly 9 header cells. In each
                // data row, cell 0 gets a type-1 button when its text is longer than 10
                // characters, and cell 1 gets a type-0 button when it is non-empty. btnOnClick
                // sends the value of the first child node in the row's first cell, the clicked
                // cell's text, and the type made a string by + ''.
                node.setAttribute("text", code, 1);
                // As in AddButtonForHA, bxzsjs keeps a second copy of the script out of the frame.
                if (doc2.getElementById("bxzsjs") == null)
                {
                    //插入脚本, 运行
                    doc2.body.appendChild(node);
                }
            

        }
        /// <summary>
        /// 在主管控平台添加提交按钮(2_)
        /// </summary>
        /// <param name="doc"></param>
        static void AddButtonForTP2(HTMLDocument doc)
        {
            // Same frame path as AddButtonForTP: frame index 2, then the child frame named
            // QueryResultFrame, which holds ResultTable.
            if (doc.frames.length < 4)
            {
                return;
            }
            object item = 2;
            var frame0 = (doc.frames.item(ref item)) as IHTMLWindow2;
            if (frame0 == null)
            {
                return;
            }
            var doc1 = frame0.document as HTMLDocument;
            IHTMLWindow2 frame1 = null;
            if (doc1.frames.length < 2)
            {
                return;
            }
            for (int i = 0; i < doc1.frames.length; i++)
            {
                object index = i;
                var frame = (doc1.frames.item(ref index)) as IHTMLWindow2;
                if (frame.name == "QueryResultFrame")
                {
                    frame1 = frame;
                    break;
                }
            }
            if (frame1 == null)
            {
                return;
            }
            var doc2 = frame1.document as HTMLDocument;

            var body = doc2.getElementById("ResultTable");
            if (body == null)
            {
                return;
            }
            //创建script节点, 编写脚本, 添加到html body标签中运行
            var node = doc2.createElement("script");
            //设置一些script标签的属性
            node.setAttribute("id", "bxzsjs"); node.setAttribute("type", "text/javascript");
            //设置script标签内容(待执行的js代码)
            var code = @"
var table = null;
function btnOnClick(obj,type)
{   
    var td = obj.parentElement;   //元素所在的td
    var tr = td.parentElement;    //元素所在的tr
    //var paramNo = tr.firstChild.firstChild.value;
    //var policyNo = td.innerText;
    //window.top.myExtension.Submit(paramNo, policyNo, type +'');
    var appPolicyNo = td.innerText;
    window.top.myExtension.Submit(appPolicyNo, '', type +'');
}
function addBtn() {
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    table = document.getElementById('ResultTable');
    var trs = table.rows;
    var l = trs.length;
    if (l < 2) {
        return;
    }
    if(trs[0].cells.length < 10) {
        return;
    }
    for (var i = 1; i < l; i++) {
        var tr = trs[i];
        tds = tr.cells;
        var td0 = tds[0];
        var td1 = tds[1];
        var td6 = tds[6];
        if (td6.innerText.indexOf('承保确认') > -1) {
            if (td1.innerText.indexOf('1359') > -1) {
                td0.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='交强' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
                td0.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='商业' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
            else if (td1.innerText.indexOf('0801') > -1) {
                td0.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
            else if (td1.innerText.indexOf('0802') > -1) {
                td0.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
        }
    }
}
addBtn();
";
            // Only rows whose cell 6 contains 承保确认 get buttons, and the header must have at least
            // 10 cells. All buttons go into cell 0, and the text of cell 1 picks the set. Text
            // containing '1359' gives a 交强 button (type 1) and a 商业 button (type 0). '0801' gives
            // one 提交 of type 1, and '0802' one 提交 of type 0. The checks run in that order, so the
            // first match wins. btnOnClick sends the button cell's text, an empty second argument
            // and the type as a string.
            node.setAttribute("text", code, 1);
            if (doc2.getElementById("bxzsjs") == null)
            {
                //插入脚本, 运行
                doc2.body.appendChild(node);
            }


        }
        /// <summary>
        /// 在WebBrowser中查看是否有“投保已核单查询“表格, 并添加提交按钮 后续根据需求执行 function
        /// </summary>
        /// <param name="doc"></param>
        public static  void AddButtonForZH(HTMLDocument doc)
        {
            //基本都是以下为索引(正常情况)
            if (doc.frames.length < 4)
            {
                return;
            }
            // Frame index 3 must hold the page titled exactly 投保已核单查询 and its
            // policy.app_auditing_DW result table.
            object item = 3;
            var frame0 = (doc.frames.item(ref item)) as IHTMLWindow2;
            if (frame0 == null)
            {
                return;
            }
            var doc1 = frame0.document as HTMLDocument;
            if (!doc1.title.Equals("投保已核单查询"))
            {
                return;
            }
            var body = doc1.getElementById("dw_body_table_policy.app_auditing_DW");
            if (body == null)
            {
                return;
            }
            //创建script节点, 编写脚本, 添加到html body标签中运行
            var node = doc1.createElement("script");
            //设置一些script标签的属性
            node.setAttribute("id", "bxzsjs"); node.setAttribute("type", "text/javascript");
            //设置script标签内容(待执行的js代码)
            var code = @"
!function () {
    function btnOnClick(obj) {
        var tr = obj.parentElement.parentElement;
        var tds = tr.children;
        var tbdNo = tds[1].innerText;
        var bdNo = tds[2].innerText;
        var type = tds[13].innerText;
        var insType = (type.indexOf('商') > -1) ? '0' : '1';
        window.top.myExtension.Submit(tbdNo, bdNo, insType);
    }
    window.btnOnClick=btnOnClick;
    function addBtn() {
        var table = document.getElementById('dw_body_table_policy.app_auditing_DW');
        var trs = table.rows;
        var l = trs.length;
        if (l < 2) {
            return;
        }
        for (var i = 0; i < l; i++) {
            var tr = trs[i];
            var td = tr.cells[1];
            td.style.textAlign = 'right';
            td.style.width = '180px';
            if (i == 0) {
            }
            else {
                if (tr.children[2].innerText.trim() == '') {
                }
                td.insertAdjacentHTML('afterBegin', '<input type=\'button\' value=\'提交\' title=\'出单工作台\' onclick=\'btnOnClick(this);\' style=\'height:16px; margin-right:10px; color:white; background-color:brown; border: none;\' />');
            }
        }
    }
    //因为这几个按钮点击时, 所绑定的事件会被取消, 所以每点击一次就重新注册事件(软通系统)
    function someBtnClick() {
        var btnSearch = document.getElementById('btnQuery_policy.app_auditing_DW');        //搜索按钮
        var btnFirstPage = document.getElementById('btnFirstPage_policy.app_auditing_DW'); //首页
        var btnPrePage = document.getElementById('btnPrePage_policy.app_auditing_DW');     //上一页
        var btnNextPage = document.getElementById('btnNextPage_policy.app_auditing_DW');   //下一页
        var btnLastPage = document.getElementById('btnLastPage_policy.app_auditing_DW');   //末页
        btnSearch.onclick = btnSearch_click;
        btnFirstPage.onclick = btnFirstPage_click;
        btnPrePage.onclick = btnPrePage_click;
        btnNextPage.onclick = btnNextPage_click;
        btnLastPage.onclick = btnLastPage_click;
    }
    function btnSearch_click() {
        helper.query('policy.app_auditing_DW');  //搜索按钮初始事件函数
        addBtn();
        someBtnClick();
    }
    function btnFirstPage_click() {
        dwManager.activeDWName = 'policy.app_auditing_DW'; dsSessionMgrNew('loadFirstPage', 'EAPForm', 'policy.app_auditing_DW');
        addBtn();
        someBtnClick();
    }
    function btnPrePage_click() {
        dwManager.activeDWName = 'policy.app_auditing_DW'; dsSessionMgrNew('loadPreviousPage', 'EAPForm', 'policy.app_auditing_DW');
        addBtn();
        someBtnClick();
    }
    function btnNextPage_click() {
        dwManager.activeDWName = 'policy.app_auditing_DW'; dsSessionMgrNew('loadNextPage', 'EAPForm', 'policy.app_auditing_DW');
        addBtn();
        someBtnClick();
    }
    function btnLastPage_click() {
        dwManager.activeDWName = 'policy.app_auditing_DW'; dsSessionMgrNew('loadLastPage', 'EAPForm', 'policy.app_auditing_DW');
        addBtn();
        someBtnClick();
    }
    var btnSearch = document.getElementById('btnQuery_policy.app_auditing_DW');        //搜索按钮
    btnSearch.setAttribute('flag', 'yes');
    btnSearch=null;
    var time =setInterval(function () {
        var btnSearch = document.getElementById('btnQuery_policy.app_auditing_DW');        //搜索按钮
        if (!btnSearch.getAttribute('flag')) {
            someBtnClick();
            btnSearch.setAttribute('flag', 'yes');
            clearInterval(time);
            time=null;
        }
        btnSearch = null;
    }, 2000);
}();


";

            // btnOnClick is local to the wrapping function, so it is assigned to window.btnOnClick
            // for the buttons' inline onclick to find it. It reads cells 1, 2 and 13 untrimmed.
            // addBtn prepends a button to cell 1 of every row after the header. The search button
            // present at load is flagged. Every 2 seconds the script looks it up again, and once
            // it finds one without the flag it binds the five handlers, flags that button and
            // stops polling. After that, each search or paging click runs the page action, addBtn
            // and rebinding.
            node.setAttribute("text", code, 1);
            if (doc1.getElementById("bxzsjs") == null)
            {
                //插入脚本, 运行
                doc1.body.appendChild(node);
            }
        }
        /// <summary>
        /// Adds 提交 buttons to the list table on the 出单中心 page in frame index 3. Each click sends
        /// that row's numbers and type to Submit.
        /// </summary>
        public static void AddButtonForASTP(HTMLDocument doc)
        {
            //基本都是以下为索引(正常情况)
            if (doc.frames.length < 4)
            {
                return;
            }
            object item = 3;
            var frame0 = (doc.frames.item(ref item)) as IHTMLWindow2;
            // The frame must be named displayPage, and the title below must be exactly 出单中心.
            if (frame0.name != "displayPage")
            {
                return;
            }
            var doc1 = frame0.document as HTMLDocument;
            if (!doc1.title.Equals("出单中心"))
            {
                return;
            }

            //创建script节点, 编写脚本, 添加到html body标签中运行
            var node = doc1.createElement("script");
            //设置一些script标签的属性
            node.setAttribute("id", "bxzsjs");
            node.setAttribute("type", "text/javascript");
            //设置script标签内容(待执行的js代码)
            var code = @"
!function() {

function btnOnClick() {
    return function() {
        var tr = this.parentElement.parentElement;
        var tds = tr.cells;
        var tbdNo = tds[1].innerText.trim();
        var bdNo = tds[2].innerText.trim();
        var type = tds[7].innerText.trim();
        var insType = (type.indexOf('交') > -1) ? '1' : '0';
        window.top.myExtension.Submit(tbdNo, bdNo, insType);
    }
}
function addBtn() {
    var form = document.applyedListForm;
    if(!form) {
        return;
    }
    var tables = form.getElementsByTagName('table');

    if(tables.length<2) {
        return;
    }
    var table = tables[1];

    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    table.style.tableLayout='auto';
    var trs = table.rows;
    var l = trs.length;
    if (l<3)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[1];
        td.style.textAlign = 'left';
        if (i == l-1) {
        }
        else {
            if (tr.children[2].innerText.length<10) {
                continue;
            }

            //td.insertAdjacentHTML('beforeEnd', ""<input id = 'bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:18px; color:white; background-color:brown; border: none;' />"");

            var btnSubmit = document.createElement('input');
            btnSubmit.value = '提交';
            btnSubmit.id = 'bxzsbtn';
            btnSubmit.type = 'button';
            btnSubmit.setAttribute('style', 'height:18px; color:white; background-color:brown; border: none;');
            btnSubmit.onclick = btnOnClick(this);
            td.appendChild(btnSubmit);
        }
    }
}
window.setTimeout(function () {
     addBtn();
},1000);

}();
";
            // addBtn runs once, one second after injection. It uses the second table inside the
            // applyedListForm form, needs at least three rows, and returns if a bxzsbtn button
            // already exists. The last row is skipped, as are rows whose cell 2 text is shorter
            // than 10 characters. Other rows get a button appended to cell 1. btnOnClick(this)
            // returns a new function whose this is the clicked button, so the row is the button's
            // grandparent. It reads cells 1, 2 and 7, and insType is '1' when cell 7 contains '交',
            // else '0'.
            node.setAttribute("text", code, 1);
            // The script is appended on every call. Only the bxzsbtn check inside addBtn stops
            // rows from getting a second button.
            doc1.body.appendChild(node);
        }

        /// <summary>
        /// Print hook for a page titled exactly 打印, applied only when CustomizeInfo.AllowPrintJS is
        /// true.
        /// </summary>
        static void printJSForASTP(HTMLDocument doc)
        {
            if (!CustomizeInfo.AllowPrintJS)//不允许
            {
                return;
            }
            if (!doc.title.Equals("打印"))
            {
                return;
            }
        string jsCode = @"
var printBt=endorseSearchListForm.Submit;
printBt.onclick = function () {
    alert(45485);
    var bdNo='123';
    var tbdNo='456';
    var insType='1';
    var printNo='15151';
    window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
}
";
            // execScript runs the code at once in the print page's window rather than through an
            // appended script node.
            IHTMLWindow2 htmlWindow2 = (doc.parentWindow);
            htmlWindow2.execScript(jsCode, "JScript");
        }
    }
}
