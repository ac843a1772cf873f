/*
 * Injects JavaScript into insurer web pages shown in a hosted browser, so that users can send
 * proposal and policy numbers back to the host application. Each AddButtonFor method takes the
 * top-level HTMLDocument. It recognises a page by its URL, title or frame layout, walks into the
 * right frame by index, and then either appends a script element or runs execScript. The injected
 * code adds brown 提交 or 显示提交 buttons, or rebinds print buttons. On click it calls
 * window.top.myExtension.Submit with the proposal number, policy number and type flag, or Submit2
 * with those plus a print serial number. Injection into print pages is gated by
 * MyApplication.CustomizeInfo.AllowPrintJS.
 */
using InsuranceHelper.Company;
using mshtml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        #region 续保
        private static void AddButtonForRB(HTMLDocument doc)
        {
            // The page is accepted when either the URL contains the host fragment or the title
            // contains the system name; the method returns only when both are absent.
            if (!doc.url.Contains("10.134") && !doc.title.Contains("PICC承保系统"))
            {
                return;
            }

            //保费情况
            InsuranceHelper.Company.GetData_SavePrice.GetDataZBTF(doc);

            // PrintJSForRB repeats its own URL and title checks, so calling it for every accepted
            // page changes only the print page.
            PrintJSForRB(doc);

            // On the renewal search page, shutWin posts the checked policy number to
            // editCheckRenewal.do and handles the JSON reply. With renewalFlag '1' it offers copy
            // handling. It blocks a DAZ risk with negative premium and asks about policies written
            // under a group contract. It then requires the 3rd and 4th characters of othFlag to
            // both be '0' before sending the opener to editRenewalCopy.do. Example: old code
            // 123456A and new code 123456B share the first six characters but differ, so the user
            // is asked first.
            if (doc.title.Equals("续保保单查询"))
            {
                IHTMLElement script3 = doc.createElement("script");
                script3.setAttribute("type", "text/javascript");
                script3.setAttribute("text", @"
function shutWin() {
    var obj = window.opener.prototype;
    var arrChk = document.getElementsByName('ichkbox');
    var arrPolicyNo = document.getElementsByName('ipolicyNo');
    var _policyno = '';
    var _othFlag = '';
    var _oldComCode = '';
    var _nowComCode = '';
    for (var i = 0; i < arrChk.length; i++) {
        if (arrChk[i].checked == true) {
            _policyno = arrPolicyNo[i].value;
        }
    }
    if (_policyno != null && _policyno != '') {
        var callback = {
            success: function (res) {
                var tax = [];
                tax = YAHOO.lang.JSON.parse(res.responseText);
                for (var i = 0; i < tax.data.length; i++) {
                    //modify by zh 20100906 续保调整 start
                    var renewalFlag = tax.data[i].renewalFlag;
                    if (renewalFlag != null && renewalFlag == '1') {
                        var _proposalNo = tax.data[i].proposalNo;
                        if (confirm('该单不在续保参数配置天数范围内，为非续保保单,是否按复制处理？')) {
                            //obj.param = renewalFlag;
                            //obj.param = obj.param + _proposalNo;
                            window.opener.location.href = '/prpall/business/copyProposal.do?bizNo=' + _proposalNo;
                            window.close();
                        }
                        //modify by zh 20100906 续保调整 end               		
                    } else {
                        var riskCode = tax.data[i].riskCode;
                        if (riskCode == 'DAZ') {
                            var premium = tax.data[i].premium;
                            if (premium < 0) {
                                errorMessage('保单条款产品为“尊贵人生”，且商业保费小于尊贵人生最低保费限制, 则不允许续保尊贵人生条款！');
                                return false;
                            }
                        }
                        var contractNo = tax.data[i].contractNo;
                        if (contractNo != null && trim(contractNo) != '') {
                            if (!confirm('该车上年在团单下投保，是否按个单续保？')) {
                                return false;
                            }
                        }
                        document.getElementById('prpCrenewalVo.othFlag').value = tax.data[i].othFlag;
                        _othFlag = document.getElementById('prpCrenewalVo.othFlag').value;
                        _oldComCode = tax.data[i].oldComCode;
                        _nowComCode = tax.data[i].nowComCode;
                        if (_othFlag.substring(2, 3) == '0' && _othFlag.substring(3, 4) == '0') {
                            if (_oldComCode.substring(0, 6) == _nowComCode.substring(0, 6) && _oldComCode != _nowComCode) {
                                if (confirm('确认要续保兄弟公司业务吗？')) {
                                    //obj.param = _policyno;
                                    window.opener.location.href = '/prpall/business/editRenewalCopy.do?bizNo=' + _policyno;
                                    window.close();
                                }
                            } else {
                                //obj.param = _policyno;
                                window.opener.location.href = '/prpall/business/editRenewalCopy.do?bizNo=' + _policyno;
                                window.close();
                            }
                        } else {
                            errorMessage('该保单已退保或注销，不能续保！');
                            return false;
                        }
                    }
                }
            },
            failure: function (res) {
            }
        }
        var transaction = YAHOO.util.Connect.asyncRequest('POST', '/prpall/business/editCheckRenewal.do?bizNo=' + _policyno, callback, null);

    } else {
        errorMessage('请输入查询信息，选择需要续保的保单！');
        return false;
    }
}
");

                ((IHTMLDOMNode)doc.body).appendChild((IHTMLDOMNode)script3);
            }

            // The rest needs nested frames: frame index 1 of the top document, then frame index 0
            // inside it. With fewer than two top frames nothing more is injected.
            if (doc.frames.length < 2)
            {
                return;
            }
            mshtml.FramesCollection frames1 = doc.frames;
            // FramesCollection.item takes its index as a ref object, so the index lives in a boxed
            // variable that is reassigned for the next lookup.
            object j = 1;
            mshtml.IHTMLWindow2 frame1 = frames1.item(ref j) as mshtml.IHTMLWindow2;
            HTMLDocument doc1 = frame1.document as HTMLDocument;
            // The inner frame document must itself hold at least one frame before index 0 can be
            // read.
            if (doc1.frames.length < 1)
            {
                return;
            }
            mshtml.FramesCollection frames = doc1.frames;
            j = 0;
            //第二层iframe获取帧对象
            mshtml.IHTMLWindow2 frame = frames.item(ref j) as mshtml.IHTMLWindow2;

            //第二层iframe概要页面
            var doc2 = frame.document as HTMLDocument;
            // The as-cast yields null when the frame's document is not an HTMLDocument, and then
            // nothing is injected.
            if (doc2 == null)
            {
                return;
            }

            IHTMLElement btnRenewal = doc2.getElementById("buttonRenewal");
            // The value is matched exactly, including the space between the two characters. The
            // timer script waits 1.5 s, then puts a 续保查询 button before the renewal button that
            // opens the renewal search in a window named xbcx. The btnxubao id check stops a
            // second copy.
            if (btnRenewal != null && btnRenewal.getAttribute("value", 0).Equals("续 保"))
            {
                IHTMLElement script2 = doc2.createElement("script");
                script2.setAttribute("type", "text/javascript");
                script2.setAttribute("text", @"
window.setTimeout(function () {
  if(document.getElementById('btnxubao')==null){
    var buttonRenewal_bxtx = document.getElementById('buttonRenewal');
    buttonRenewal_bxtx.insertAdjacentHTML('beforeBegin', "" <input type=\'button\' value=\'续保查询\' id='btnxubao' title='出单工作台' onclick='xubaoClick();' style='height: 20px; margin: 2px; color:white; background-color:brown'/>"");
    }
    window.xubaoClick=xubaoClick;
    function xubaoClick() {
      window.open('/prpall/business/editRenewalSearch.do', 'xbcx');
    }
}, 1500);
");
                ((IHTMLDOMNode)doc2.body).appendChild((IHTMLDOMNode)script2);
            }


            // Only the proposal query page gets the per-row submit buttons. frame.document is the
            // same document held in doc2.
            if (!frame.document.title.Equals("投保单查询信息页面"))
            {
                return;
            }

            //续保按钮
            IHTMLElementCollection doms = doc2.getElementsByName("buttonRenewal");
            // With no element named buttonRenewal there is no anchor for the 显示提交 button, so
            // nothing is added.
            if (doms.length == 0)
            {
                return;
            }

            IHTMLElement btn = doms.item(0) as mshtml.IHTMLElement;

            IHTMLElement script = doc2.createElement("script");
            script.setAttribute("type", "text/javascript");
            // btnOnClick reads the clicked row: cell 1 holds the proposal number and cell 3 the
            // policy number. The flag is '0' when the proposal starts with TDAA (TDAA0001 gives
            // '0') and '1' otherwise. addBtn scans rows of yui-dt-table0 from index 2 and puts a
            // button at the start of cell 2 whenever cell 3 has text. The test indexOf('提交') + ''
            // == -1 compares the string "-1" loosely with -1, so it is true only while cell 2 has
            // no button yet.
            script.setAttribute("text", @"
function btnOnClick(obj)
{
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[1].innerText.trim();
    var bdNo = tds[3].innerText.trim();
    //var man = tds[7].innerText.trim();
    //var car = tds[5].innerText.trim();
    var insType = (tbdNo.substring(0, 4) == 'TDAA') ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn()
{
    var table = document.getElementById('yui-dt-table0');
    var trs = table.getElementsByTagName('tr');
    for (i = 2; i < trs.length; i++)
    {
        var tds = trs[i].children;
        var td2 = tds[2];
        var td3 = tds[3];
        if(td3 != null && td3.innerText.trim().length > 0)
        {
            //alert(td2.innerHTML);
            if (td2.innerHTML.indexOf('提交') + '' == -1)
            {
                td2.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='color:white !important; background-color:brown !important; border: none !important;' />"")
            }
        }
    }
}
");
            ((IHTMLDOMNode)doc2.body).appendChild((IHTMLDOMNode)script);


            // The bxzs123 id keeps the 显示提交 button from being inserted again when this method runs
            // on the same page again.
            if (doc2.getElementById("bxzs123") == null)
            {
                btn.insertAdjacentHTML("beforeBegin", "<input id=\"bxzs123\" type=\"button\" value=\"显示提交\" title='出单工作台' onclick=\"addBtn();\" style=\"height:20px; margin:2px; color:white !important; background-color:brown !important;\" />");
            }

        }

        private static void PrintJSForRB(mshtml.HTMLDocument doc)
        {
            // Print handling applies only to the host fragment, only when AllowPrintJS is on, and
            // only on the page titled 打印页面.
            if (!doc.url.Contains("10.134"))
            {
                return;
            }

            //控制是否加载非主流的JS
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }

            if (!doc.title.Equals("打印页面"))
            {
                return;
            }

            var win = doc.parentWindow;
            // execScript runs in the page's window and replaces the onclick of submit201
            // (compulsory) and submit101 (commercial). Each handler reads the proposal number, the
            // policy number and the printNo field, and stops with an alert when the serial is
            // empty. Otherwise it calls Submit2 and then the page's own submitPrintExt with the
            // form fields, so printing still happens after the hand-off. The flag is '0' when the
            // policy number starts with PDAA.
            win.execScript(@"
!function () {
    var a = null;
    var bTnjq = document.getElementById('submit201');
    var bTnsy = document.getElementById('submit101');
    if (bTnjq) {
        bTnjq.onclick = function () {
            var tbdNo = document.getElementById('prpCmainCI.proposalNo').getAttribute('value');
            var bdNo = fmprint.compulsoryInsuranceNo.value;
            var insType = (bdNo.substring(0, 4) == 'PDAA') ? '0' : '1';
            var printNo = document.getElementById('printNo_201').value;//印刷流水号
            if (!printNo) {
                alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
                return;
            }

            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
            submitPrintExt(fmprint.riskCodeCI.value, fmprint.compulsoryInsuranceNo.value, fmprint.printTypeCI.value, fmprint.visaCode_201.value, fmprint.printNo_201.value);
        }
    }

    if (bTnsy) {
        bTnsy.onclick = function () {
            var tbdNo = document.getElementById('prpCmain.proposalNo').getAttribute('value');
            var bdNo = fmprint.commerceInsuranceNo.value;
            var insType = (bdNo.substring(0, 4) == 'PDAA') ? '0' : '1';
            var printNo = document.getElementById('printNo_101').value;//印刷流水号
            if (!printNo) {
                alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
                return;
            }

            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
            submitPrintExt(fmprint.riskCodeBI.value, fmprint.commerceInsuranceNo.value, fmprint.printTypeBI.value, fmprint.visaCode_101.value, fmprint.printNo_101.value)
        }
    }

}();
", "JScript");
        }
        #endregion

        #region 入保

        /// <summary>
        /// The print and exit handlers run before the URL check because each does its own
        /// filtering. invalidExitForRBWW checks only that frames exist.
        /// </summary>
        private static void AddButtonForRBWW(mshtml.HTMLDocument doc)
        {
            //重新打印正式保单页面
            printForRBWW(doc);
            //人保处理退出按钮
            invalidExitForRBWW(doc);


            // Everything below needs the URL to contain the system's domain fragment.
            if (!doc.url.Contains("icar.epicc.com.cn"))
            {
                return;
            }
            //以下处理系统内的容错

            if (doc.frames.length < 2)
            {
                return;
            }
            mshtml.FramesCollection frames = doc.frames;

            //第一层iframe获取帧对象
            object i = 0;
            mshtml.IHTMLWindow2 frame = frames.item(ref i) as mshtml.IHTMLWindow2;

            //第一层iframe的HTML文档对象
            var doc0 = frame.document as HTMLDocument;
            // When frame 0 holds both ComCode and riskCode, the page's exit function is redefined.
            // It now asks for confirmation before sending the top window to exit.do, and
            // cancelling leaves the session as it is.
            if (doc0.getElementById("ComCode") != null && doc0.getElementById("riskCode") != null)
            {
                frame.execScript(@"
	function exit(){
		var exitFlag = confirm('确定要退出吗?\r\n\r\n退出后将导致其他人使用不了人保\r\n建议点击取消, 然后点击窗口右上角的关闭按钮(X), 来关闭人保\r\n\r\n____出单工作台');
		if(exitFlag){
			top.window.location.href='/icar/headpage/exit.do';
		}
	};
                ", "Javascript");
            }

            // The query page is expected in frame index 1, titled 查询 and containing the search
            // button.
            mshtml.FramesCollection frames1 = doc.frames;
            i = 1;
            mshtml.IHTMLWindow2 frame1 = frames1.item(ref i) as mshtml.IHTMLWindow2;
            var doc1 = frame1.document as HTMLDocument;
            if (!doc1.title.Equals("查询"))
            {
                return;
            }
            IHTMLElement queryBtn = doc1.getElementById("search");

            //查询按钮
            if(queryBtn==null)
            {
                return;
            }
            IHTMLElement script = doc1.createElement("script");
            script.setAttribute("type", "text/javascript");
            script.setAttribute("id", "bxzsjs");
            // This script runs as soon as it is appended and puts 显示提交 after the search button
            // unless bxzsshowbtn exists. addBtn returns once any bxzsbtn exists, so it adds
            // buttons only once per page. It visits rows 1 to l-2 of propoaslRow, skipping the
            // header and the last row, and adds a button to cell 1 when its text is longer than 30
            // characters. When both engineNo and licenseNo are empty it does the same for cell 9.
            script.setAttribute("text", @"

function btnOnClick(obj) {
    var td = obj.parentElement;
    var tbdNo = td.innerText.substr(0,22);
    var bdNo = td.innerText.substr(24);
    var insType = (td.innerText.indexOf('TDZA') > -1) ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}

function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var table = document.getElementById('propoaslRow');
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    var trs = table.rows;
    var l = trs.length;
    if (l < 1) {
        return;
    }
    for (var i = 1; i < l - 1; i++) {
        var tr = trs[i];
        var td = tr.cells[1]
        td.style.textAlign = 'left';
        //td.style.width='180px';
        if (td.innerText.length > 30) {
            td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' onclick='btnOnClick(this);' style='height:25px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
        var engineNo = document.getElementById('engineNo');
        var licenseNo = document.getElementById('licenseNo');
        if(!engineNo.value && !licenseNo.value) {
            var td9 = tr.cells[9]
            if (td9.innerText.length > 30) {
                td9.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' onclick='btnOnClick(this);' style='height:25px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
        }
    }
}

var btn = document.getElementById('search');
var btn_ = document.getElementById('bxzsshowbtn');
if(btn && !btn_)
    btn.insertAdjacentHTML('afterEnd', ""<input id='bxzsshowbtn' type='button' value='显示提交' onclick='addBtn();' style='height:30px; margin-left:50px; color:white; background-color:brown; border: none' />"");
");

            // The bxzsjs id marks the injected script, so a later call does not append and run a
            // second copy.
            if (doc1.getElementById("bxzsjs") == null)
            {
                ((IHTMLDOMNode)doc1.body).appendChild((IHTMLDOMNode)script);
            }

        }

        //继续加载人保操作页面的打印页按钮和事件
        public static void printForRBWW(mshtml.HTMLDocument doc)
        {
            //控制是否加载非主流的JS
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }

            // Rebinding happens only for the printAll.do URL with the print page title, after the
            // AllowPrintJS gate.
            if (!doc.url.Contains("print/printAll.do"))
                return;

            if (!doc.title.Equals("打印页面"))
                return;

            var win = doc.parentWindow;
            // The script finds the first button whose text is exactly 正式保单打印 and replaces its
            // onclick. The new handler calls the page's submitPrintExt(this,'P') first, so
            // printing starts before the serial check. It then reads the proposal number and
            // PBI_printNo and sends Submit2 with an empty policy number. The flag is '0' for a
            // TDAA prefix.
            win.execScript(@"
!function () {
    var printbtn;
    var buttons = document.getElementsByTagName('button');
    for (var i = 0; i < buttons.length; i++) {
        if (buttons[i].innerText =='正式保单打印') {
            printbtn = buttons[i];
            break;
        }
    }
    if (!printbtn) {
        return;
    }
    else {
        printbtn.onclick = function () {
            submitPrintExt(this,'P');
            var tbdNo = document.getElementById('proposalNo').value;
            var bdNo = '';
            var printNo = document.getElementById('PBI_printNo').value;
            if (!printNo) {
                alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
                return;
            }
            var insType = (tbdNo.substring(0, 4) == 'TDAA') ? '0' : '1';
            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
        }
    }
}();
", "JScript");
        }

        //退出按钮的问题  左上角红X是被限制的
        public static void invalidExitForRBWW(mshtml.HTMLDocument doc)
        {
            // Documents without frames are left alone; only the first frame is handled.
            var frames = doc.frames;
            // With no frames there is nothing to patch; only frame 0 is handled.
            if (frames.length < 1)
            {
                return;
            }

            mshtml.IHTMLWindow2 frame;

            HTMLDocument doc0;

            //第一层iframe获取帧对象
            object i = 0;
            frame = frames.item(ref i) as mshtml.IHTMLWindow2;

            //第一层iframe的HTML文档对象
            doc0 = frame.document as HTMLDocument;

            // The function runs immediately in frame 0. It makes every anchor whose innerHTML is
            // exactly 退出 return false, which cancels its navigation. Links created later are not
            // affected until this method runs again.
            frame.execScript(@"function invalidExit() {
    var exitArr = document.getElementsByTagName('a');
    if(exitArr.length>0)
    {
        for(var j = 0; j < exitArr.length; j++)
        if(exitArr[j].innerHTML=='退出')  exitArr[j].onclick = function() { return false};
    }
    }
    invalidExit();
	        ", "Javascript");


        }

        #endregion

        #region 江泰

        private static void AddButtonForJT(mshtml.HTMLDocument doc)
        {
            // The bottom frame is frame index 0 and is recognised by the name belowiframe.
            if (doc.frames.length < 1)
            {
                return;
            }

            object i = 0;
            var frame = doc.frames.item(ref i) as mshtml.IHTMLWindow2;
            if (frame.name != "belowiframe")
            {
                return;
            }

            HTMLDocument doc_bottom = frame.document as HTMLDocument;

            // Only the 投保综合查询 page gets the print hooks and the submit buttons.
            if (doc_bottom.title.Equals("投保综合查询"))
            {
                //打印页面的打印按钮
                PrintJSForJT(doc_bottom);

                IHTMLElement script2 = doc_bottom.createElement("script");
                script2.setAttribute("id", "bxzsjs");
                script2.setAttribute("type", "text/javascript");
                // On append the script puts 显示提交 before result_list. btnOnClick takes the proposal
                // number from cell 1, the policy number from cell 2 and the type from cell 3; the
                // flag is '0' when the type contains 商, else '1'. addBtn needs at least two rows
                // and skips the header row and rows with an empty cell 2. It widens cell 1 and
                // puts the button first in it, and returns if a bxzsbtn already exists.
                script2.setAttribute("text", @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[1].innerText.trim();
    var bdNo = tds[2].innerText.trim();
    var type = tds[3].innerText.trim();
    var insType = (type.indexOf('商') > -1) ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
var table = document.getElementById('result_list');
function addBtn() {
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[1];
        td.style.textAlign = 'right';
        td.style.width='223px';
        //var cell = tr.insertCell(1);
        if (i == 0) {
        }
        else {
            if (tr.children[2].innerText.trim() == '') {
                continue;
            }
            td.insertAdjacentHTML('afterBegin', ""<input id = 'bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='margin-right:10px; color:white !important; background-color:brown !important; border: none !important;' />"");
        }
    }
}
table.insertAdjacentHTML('beforeBegin', ""<input type='button' value='显示提交' title='出单工作台' onclick='addBtn();' style='height:20px; margin:2px !important; color:white !important; background-color:brown !important;' />"");
");

                // The bxzsjs id stops a second copy, which would also insert a second 显示提交 button.
                if (doc_bottom.getElementById("bxzsjs") == null)
                {
                    ((IHTMLDOMNode)doc_bottom.body).appendChild((IHTMLDOMNode)script2);
                }

            }
        }


        /// <summary>
        /// No URL or title check is made here; the caller has already matched the page title.
        /// </summary>
        private static void PrintJSForJT(HTMLDocument doc)
        {
            //控制是否加载非主流的JS
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }

            var win = doc.parentWindow;
            // Both print and print_PR must exist. A click resets the counter and polls every 100
            // ms while i is below 50, so the wait is about 5 s for carAppNo_Txt to get a value. If
            // sncode_Txt is then visible, submitBaodan is bound to the .aui_state_highlight button
            // through the page's jQuery. submitBaodan needs a serial, then sends the carAppNo,
            // plyOrEdrNo and sncode values; the type code is '0' only when prodNo is 0330.
            win.execScript(@"
!function () {
    var print = document.getElementById('print');  //打印
    var print_PR = document.getElementById('print_PR');  //合并打印
    if (!print || !print_PR)
        return;
    var i = 0;
    function print_click() {
        i = 0;
        timeTick();
    }
    //等待对话框的弹出
    function timeTick() {
        setTimeout(function () {
            if (i < 10 * 5) {
                var carAppNo_Txt = document.getElementById('carAppNo_Txt');   //申请保单号
                if (!carAppNo_Txt || !carAppNo_Txt.value)
                    timeTick();
                else
                    bindF();
            }
            i++;
        }, 100);
    }
    function bindF() {
        if ($('#sncode_Txt').is(':visible')) {
            $('.aui_state_highlight').bind('click', submitBaodan);
        }
    }
    function submitBaodan() {
        if (!$('#sncode_Txt').val())
            alert('请录入流水单证号！');
        else {
            var tNo = $('#carAppNo_Txt').val();
            var bNo = $('#plyOrEdrNo_Txt').val();
            var cNo = $('#sncode_Txt').val();
            var type = $('#prodNo_Txt').val();
            var typeCode = type == '0330' ? '0' : '1';
            window.top.myExtension.Submit2(tNo, bNo, typeCode, cNo);
        }
    }
    print.onclick = print_click;
    print_PR.onclick = print_click;
}();
", "JScript");
        }
        #endregion

        #region YC渝财

        private static void AddButtonForYC(mshtml.HTMLDocument doc)
        {
            // A document with exactly one frame is handed to printForYC. Execution then continues,
            // but with one frame the next check returns.
            if (doc.frames.length == 1)
            {
                printForYC(doc);
            }

            // The query page is the fourth frame, index 3, so at least four frames are needed.
            if (doc.frames.length < 4)
            {
                return;
            }
            object i1 = 3;
            mshtml.IHTMLWindow2 frame1 = doc.frames.item(ref i1) as mshtml.IHTMLWindow2;
            if (frame1 == null)
            {
                return;
            }
            HTMLDocument doc1 = frame1.document as HTMLDocument;

            // printForYC_01 receives the top document, not doc1, and runs before the title check,
            // so any layout with four or more frames reaches it.
            if (MyApplication.CustomizeInfo.AllowPrintJS)
            {
                printForYC_01(doc);
            }

            if (!doc1.title.Equals("投保单查询"))
            {
                return;
            }

            // The DataWindow table id doubles as the page check; without it there are no rows to
            // decorate.
            IHTMLElement tbl1 = doc1.getElementById("dw_body_table_policy.app_auditing_query_DW");
            if (tbl1 == null)
            {
                return;
            }

            //处理按钮


            IHTMLElement script = doc1.createElement("script");
            script.setAttribute("id", "bxzsjs");
            script.setAttribute("type", "text/javascript");
            // btnOnClick takes the proposal number from cell 3, the policy number from cell 4 and
            // the type from cell 2, with '0' when the type contains 商. addBtn right-aligns cell 3
            // and puts a button first in it for each data row whose cell 4 has text. Each search
            // or paging handler runs the page's own action, either helper.query or dsSessionMgrNew
            // with loadFirstPage and the like, then calls addBtn and rebinds the handlers.
            // someBtnClick runs once as soon as the script is appended.
            script.setAttribute("text", @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[3].innerText.trim();
    var bdNo = tds[4].innerText.trim();
    var type = tds[2].innerText.trim();
    var insType = (type.indexOf('商') > -1) ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var table = document.getElementById('dw_body_table_policy.app_auditing_query_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[3]
        td.style.textAlign = 'right';
        td.style.width='165px';
        if (i == 0) {
            //cell.innerHTML = '<label>台账</label>';
            //cell.style.backgroundColor = '#FFFFFF';
        }
        else {
            if (tr.children[4].innerText.trim() == '') {
                continue;
            }
            td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}

//因为这几个按钮点击时, 所绑定的事件会被取消, 所以每点击一次就重新注册事件(软通系统)
function someBtnClick() {
    var btnSearch = document.getElementById('btnQuery_policy.app_auditing_query_DW');        //搜索按钮
    var btnFirstPage = document.getElementById('btnFirstPage_policy.app_auditing_query_DW'); //首页
    var btnPrePage = document.getElementById('btnPrePage_policy.app_auditing_query_DW');     //上一页
    var btnNextPage = document.getElementById('btnNextPage_policy.app_auditing_query_DW');   //下一页
    var btnLastPage = document.getElementById('btnLastPage_policy.app_auditing_query_DW');   //末页
    btnSearch.onclick = btnSearch_click;
    btnFirstPage.onclick = btnFirstPage_click;
    btnPrePage.onclick = btnPrePage_click;
    btnNextPage.onclick = btnNextPage_click;
    btnLastPage.onclick = btnLastPage_click;
}
function btnSearch_click() {
    helper.query('policy.app_auditing_query_DW');  //搜索按钮初始事件函数
    addBtn();
    someBtnClick();
}
function btnFirstPage_click() {
    dwManager.activeDWName='policy.app_auditing_query_DW';dsSessionMgrNew('loadFirstPage','EAPForm','policy.app_auditing_query_DW');
    addBtn();
    someBtnClick();
}
function btnPrePage_click() {
    dwManager.activeDWName='policy.app_auditing_query_DW';dsSessionMgrNew('loadPreviousPage','EAPForm','policy.app_auditing_query_DW'); 
    addBtn();
    someBtnClick();
}
function btnNextPage_click() {
    dwManager.activeDWName='policy.app_auditing_query_DW';dsSessionMgrNew('loadNextPage','EAPForm','policy.app_auditing_query_DW');
    addBtn();
    someBtnClick();
}
function btnLastPage_click() {
    dwManager.activeDWName='policy.app_auditing_query_DW';dsSessionMgrNew('loadLastPage','EAPForm','policy.app_auditing_query_DW'); 
    addBtn();
    someBtnClick();
}
someBtnClick();
");
            // The bxzsjs id keeps the handlers from being injected twice into the same frame
            // document.
            if (doc1.getElementById("bxzsjs") == null)
            {
                ((IHTMLDOMNode)doc1.body).appendChild((IHTMLDOMNode)script);
            }
        }

        #endregion
    }
}
