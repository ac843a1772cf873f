/*
 * Injects JavaScript into recognised pages of several web-based policy systems shown in an mshtml
 * document, so that page buttons or added buttons call back into the host through
 * window.top.myExtension (Submit, Submit2 or OpenURL). Each method takes the top document and
 * recognises its page by some mix of URL, frame count, frame title, breadcrumb text and marker
 * elements. It then walks down to the frame that holds the target content and runs a script there,
 * either with execScript or by appending a script element. The methods share no state and can be
 * called again on each page load. Several injected scripts check for an element id they set, so
 * buttons are not added twice.
 */
using System;

using mshtml;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {

        /// <summary>
        /// Rewires the submit buttons of a print-settings page so that, after the page's own print
        /// routine runs, the business number and print serial number go to the host through
        /// Submit2. It runs only when AllowPrintJS is on, the URL matches, there are at least 8
        /// frames and frame 5 has the expected title. In the script, insType comes from characters
        /// 1 to 4 of the business number: "A0590xx" gives "0590" and so '1', while any other value
        /// gives '0'. An empty serial number shows an alert and sends nothing.
        /// </summary>
        public static void printForDB(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            if (!doc.url.Contains("bap.dbic.com.cn/prpall/index.jsp"))
                return;
            // Pages with fewer frames are not the target layout. The check also keeps the item(5)
            // lookup below in range.
            if (doc.frames.length < 8)
                return;
            var fc = doc.frames;
            var mainWindow = fc.item(5) as IHTMLWindow2;
            // The as-cast yields null when frame 5 is not a window, so this stops before document
            // is read.
            if (mainWindow == null)
                return;
            var mainDoc = mainWindow.document as HTMLDocument;
            if (!mainDoc.title.Equals("打印设置页面"))
                return;
            var mainWin = mainDoc.parentWindow;
            // The script replaces the onclick of buttonSubmit[0] and, if it exists,
            // buttonSubmit[1]. Each new handler first calls the page's own routine
            // (PrintSubmitOriginal or PrintSubmit) and then the local print(). If no buttons
            // exist, nothing changes. If only one exists, only that one is rewired.
            mainWin.execScript(
@"
!function () {
    var printbtn = fm.buttonSubmit;
    if (!printbtn) {
        return;
    } else {
        printbtn[0].onclick = function () {
            PrintSubmitOriginal();
            print();
        }
    }
    if (!printbtn[1]) {
        return;
    } else {
        printbtn[1].onclick = function () {
            PrintSubmit();
            print();
        }
    }
    function print() {
        var tbdNo = '';
        var bdNo = fm.BizNo.value;
        var printNo = fm.SerialNo.value;
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        var insType = (bdNo.substring(1, 5) == '0590') ? '1' : '0';
        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
    }
}();
");
        }

        /// <summary>
        /// Adds a submit button to the first cell of each body row in the first table of frame 5 on
        /// a policy-list page. The loop runs from row 1 to length-2, which skips the header and the
        /// last row, so a 3-row table gets exactly one button. The type comes from substr(2,4) of
        /// the cell text: "XX0107..." gives '1', "XX0111..." gives '0', and anything else gives ''.
        /// Clicking calls Submit with an empty first argument, the cell text and that type.
        /// </summary>
        private static void AddButtonForSX(HTMLDocument doc)
        {
            if (!doc.url.Contains("www.samsunganycar.com"))
                return;
            if (doc.frames.length < 6)
                return;
            var fc = doc.frames;
            var mainWindow = fc.item(5) as IHTMLWindow2;
            var mainDoc = mainWindow.document as HTMLDocument;
            if (!mainDoc.title.Equals("投保单显示列表"))
                return;
            mainWindow.execScript(
                @"
!function () {
    //document.getElementById("").appendChild;
    var tables = document.getElementsByTagName('table');
    if (!tables || tables.length == 0)
        return;
    var trs = tables[0].rows;
    if (trs.length < 3)
        return;
    for (var i = 1; i < trs.length-1; i++) {
        var td = trs[i].cells[0];
        var bdNo = td.innerText;
        var type = bdNo.substr(2, 4);
        if(type=='0107')
            type='1';
        else if(type=='0111')
            type='0';
        else
            type='';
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
");
        }

        /// <summary>
        /// Unlike printForDB, this works on the given document itself rather than on a frame, and
        /// recognises the page by URL and title. The script replaces the onclick of the first
        /// buttonSubmit: it runs PrintSubmit, then reads the business and serial numbers as
        /// printForDB does. insType is '0' when LocTypeCode's text contains the given character and
        /// '1' otherwise.
        /// </summary>
        public static void printForGSC(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;
            if (!doc.url.Contains("tbcbpg/UIPrPoEnShortCutPrintCheck.jsp"))
                return;
            if (!doc.title.Equals("打印设置页面"))
                return;
            var mainWin = doc.parentWindow;
            mainWin.execScript(
@"
!function () {
    var printBtn=fm.buttonSubmit;
    if(!printBtn){
        return;
    };
    printBtn[0].onclick=function(){
        PrintSubmit();
        var tbdNo = '';
        var bdNo = fm.BizNo.value;
        var printNo = fm.SerialNo.value;
        if (!printNo) {
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        var insTypee=fm.LocTypeCode.innerText;
        var insType = (insTypee.indexOf('商') > -1) ? '0' : '1';
        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
    }
}();
");

        }

        /// <summary>
        /// Adds submit buttons to the ResultTable rows of a policy query page on either of two
        /// hosts. Frame 0 carries a breadcrumb element with id "command" whose text must name one
        /// of two query pages. The list itself sits in frame 2's own frame 0, or in frame 1 when
        /// frame 0 has no ResultTable. The script waits 500 ms and then returns early if an element
        /// with id bxtxbtnid already exists, so repeated calls do not stack buttons.
        /// </summary>
        private static void AddButtonForHB(HTMLDocument doc)
        {
            if (!doc.url.Contains("10.1.2.242") && !doc.url.Contains("http://core.hbins.com.cn/"))
                return;
            if (doc.frames.length < 4)
                return;
            var fc = doc.frames;
            var bodyWindow = fc.item(0) as IHTMLWindow2;
            var bodyDoc = bodyWindow.document as HTMLDocument;
            IHTMLElement element = bodyDoc.getElementById("command");
            if (element == null)
                return;
            // Only the breadcrumb texts tested here count as the target pages; any other location
            // leaves the page untouched.
            if (element.innerText.Trim() != "目前位置>>承保子系统 >> 保批单查询 >> 最新保单查询" && element.innerText != "目前位置>>承保子系统 >> 保批单查询 >> 原始保单查询")
                return;
            fc = doc.frames;
            var mainWindow = fc.item(2) as IHTMLWindow2;
            var mainDoc = mainWindow.document as HTMLDocument;
            fc = mainDoc.frames;
            var listWindow = fc.item(0) as IHTMLWindow2;
            var listDoc = listWindow.document as HTMLDocument;
            // If frame 0 of the main frame lacks ResultTable, the script is run in frame 1
            // instead. That frame is not checked for the table here; the script itself returns
            // when the table is absent.
            IHTMLElement table = listDoc.getElementById("ResultTable");
            if (table == null)
            {
                fc = mainDoc.frames;
                listWindow = fc.item(1) as IHTMLWindow2;
            }
            // For each row after the header, cell 1's trimmed code decides the buttons. '1363'
            // adds two buttons to cell 0, with types '0' and '1', and skips the rest. '0801' maps
            // to '1' and '0808' to '0'. Any other code is passed through unchanged as the type of
            // a single button.
            listWindow.execScript(
            @"
!function () {
    setTimeout(function () {
    var bxtxbtnid = document.getElementById('bxtxbtnid');
    if(bxtxbtnid){
        return; 
    }
    var table = document.getElementById('ResultTable');
        if (!table)
            return;
        var trs = table.rows;
        if (trs.length < 2)
            return;
        for (var i = 1; i < trs.length; i++) {
            var td0 = trs[i].cells[0];
            var td1 = trs[i].cells[1];
            var bdNo = td0.innerText;
            var type = trim(td1.innerText);
            if(type=='1363') {
                var btn = createBtn('商业', bdNo, '0');
                td0.appendChild(btn);
                var btn = createBtn('交强', bdNo, '1');
                td0.appendChild(btn);
                continue;
            }
            if(type=='0801')
                type='1';
            else if(type=='0808')
                type='0';
            var btn = createBtn('提交', bdNo, type);
            td0.appendChild(btn);
        }
    
    
        //创建提交按钮
        function createBtn(name, bdNo, type) {
            var btnSubmit = document.createElement('input');
            btnSubmit.value = name;
            btnSubmit.name = 'bxtxbtn';
            btnSubmit.type = 'button';
            btnSubmit.id='bxtxbtnid';
            btnSubmit.style.cssText = 'height:18px; color:white; background-color:brown; border: none; margin-left: 5px';
            btnSubmit.onclick = function () {
                window.top.myExtension.Submit('', bdNo, type);
            };
            return btnSubmit;
        }
    
        function trim(str){
            return str.replace(/(^\s*)|(\s*$)/g, '');
        }
    
}, 500);
}();
");

        }





        /// <summary>
        /// Uses the same frame walk and ResultTable fallback as AddButtonForHB, but matches any URL
        /// containing the host domain and three breadcrumb texts. Here each row holds two policy
        /// numbers. A non-empty trimmed cell 0 gets a button that submits that number with type
        /// '1'. A non-empty trimmed cell 1 gets a button that submits its own number with type '0'.
        /// A row with both filled gets two buttons, and a row with both empty gets none.
        /// </summary>
        private static void AddButtonForXHB(HTMLDocument doc)
        {
            if (!doc.url.Contains("hbins.com.cn"))
                return;
            if (doc.frames.length < 4)
                return;
            var fc = doc.frames;
            var bodyWindow = fc.item(0) as IHTMLWindow2;
            var bodyDoc = bodyWindow.document as HTMLDocument;
            IHTMLElement element = bodyDoc.getElementById("command");
            if (element == null)
                return;
            if (element.innerText != "目前位置>>保/批单查询 >> 最新保单查询" && element.innerText != "目前位置>>承保子系统 >> 保批单查询 >> 原始保单查询" && element.innerText != "目前位置>>承保子系统 >> 保批单查询 >> 最新保单查询")
                return;
            fc = doc.frames;
            var mainWindow = fc.item(2) as IHTMLWindow2;
            var mainDoc = mainWindow.document as HTMLDocument;
            fc = mainDoc.frames;
            var listWindow = fc.item(0) as IHTMLWindow2;
            var listDoc = listWindow.document as HTMLDocument;
            IHTMLElement table = listDoc.getElementById("ResultTable");
            if (table == null)
            {
                fc = mainDoc.frames;
                listWindow = fc.item(1) as IHTMLWindow2;
            }
            listWindow.execScript(
            @"
!function () {
    setTimeout(function () {
    var bxtxbtnid = document.getElementById('bxtxbtnid');
    if(bxtxbtnid){
        return; 
    }
    var table = document.getElementById('ResultTable');
        if (!table)
            return;
        var trs = table.rows;
        if (trs.length < 2)
            return;
        for (var i = 1; i < trs.length; i++) {
            var td0 = trs[i].cells[0];
            var td1 = trs[i].cells[1];
            var bdNo = trim(td0.innerText);//交强保单号
            var type = trim(td1.innerText);//商业保单号
            if(bdNo != ''){//交强保单号有值

                var btn = createBtn('交强', bdNo, '1');
                td0.appendChild(btn);
            }
            if(type != ''){//商业险单号有值
                 var btn = createBtn('商业', type, '0');
                td1.appendChild(btn);

            }
         //  if(type=='1363') {
              //  var btn = createBtn('商业', bdNo, '0');
          //      td0.appendChild(btn);
          //      var btn = createBtn('交强', bdNo, '1');
         //       td0.appendChild(btn);
        //        continue;
        //    }
        //    if(type=='0801')
             //   type='1';
         //   else if(type=='0808')
         //       type='0';
         //   var btn = createBtn('提交', bdNo, type);
         //   td0.appendChild(btn);
        }
    
    
        //创建提交按钮
        function createBtn(name, bdNo, type) {
            var btnSubmit = document.createElement('input');
            btnSubmit.value = name;
            btnSubmit.name = 'bxtxbtn';
            btnSubmit.type = 'button';
            btnSubmit.id='bxtxbtnid';
            btnSubmit.style.cssText = 'height:18px; color:white; background-color:brown; border: none; margin-left: 5px';
            btnSubmit.onclick = function () {
                window.top.myExtension.Submit('', bdNo, type);
            };
            return btnSubmit;
        }
    
        function trim(str){
            return str.replace(/(^\s*)|(\s*$)/g, '');
        }
    
}, 500);
}();
");

        }

        /// <summary>
        /// Has no URL check; the page is recognised by frame 3's title, and the target frame must
        /// contain at least one table. Instead of execScript, it builds a script element with id
        /// bxzsjs and appends it to the frame's body. The script first runs someBtnClick, which
        /// replaces the search and paging handlers. Each replacement runs the page's own query or
        /// paging call, then addBtn, then someBtnClick again.
        /// </summary>
        public static void AddButtonForAXCX(HTMLDocument doc)
        {
            if (doc.frames.length < 5)
                return;
            var fc = doc.frames;
            var mainWindow = fc.item(3) as IHTMLWindow2;
            if (mainWindow == null)
                return;
            var mainDoc = mainWindow.document as HTMLDocument;
            if (!mainDoc.title.Equals("已提交查询"))
                return;
            var tables = mainDoc.getElementsByTagName("table");
            if (tables.length < 1)
                return;
            // The script text is stored as the element's text attribute. It takes effect only when
            // the element is appended to the body below.
            IHTMLElement script = mainDoc.createElement("script");
            script.setAttribute("id", "bxzsjs", 1);
            script.setAttribute("type", "text/javascript", 1);
            // In the script, btnOnClick climbs from the button to its row and reads cells 4, 5 and
            // 2. insType is '0' when cell 2 contains the given character and '1' otherwise. addBtn
            // right-aligns cell 2 of every row after the header and appends a button that calls
            // btnOnClick.
            script.setAttribute("text",
@"

function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[4].innerText;
    var bdNo = tds[5].innerText;
    var type = tds[2].innerText;
    var insType = (type.indexOf('商') > -1) ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}

function addBtn() {
    var table = document.getElementById('dw_body_table_policy.ply_auditing_state_print_DW');
    var trs = table.rows;
    if (trs.length < 2) {
        return;
    }
    for (var i = 1; i < trs.length; i++) {
        var tr = trs[i];
        var td = tr.cells[2]
        td.style.textAlign = 'right';
        td.insertAdjacentHTML('beforeEnd', '<input id=\'bxzsbtn\' type=\'button\' value=\'提交\' title=\'出单工作台\' onclick=\'btnOnClick(this,1);\' style=\'height:16px; margin-left:10px; color:white; background-color:brown; border: none;\' />');
    }
}
//因为这几个按钮点击时, 所绑定的事件会被取消, 所以每点击一次就重新注册事件(软通系统)
function someBtnClick() {
    var btnSearch = document.getElementById('btnQuery_policy.ply_auditing_state_print_DW');        //搜索按钮
    var btnFirstPage = document.getElementById('btnFirstPage_policy.ply_auditing_state_print_DW'); //首页
    var btnPrePage = document.getElementById('btnPrePage_policy.ply_auditing_state_print_DW');     //上一页
    var btnNextPage = document.getElementById('btnNextPage_policy.ply_auditing_state_print_DW');   //下一页
    var btnLastPage = document.getElementById('btnLastPage_policy.ply_auditing_state_print_DW');   //末页
    btnSearch.onclick = btnSearch_click;
    btnFirstPage.onclick = btnFirstPage_click;
    btnPrePage.onclick = btnPrePage_click;
    btnNextPage.onclick = btnNextPage_click;
    btnLastPage.onclick = btnLastPage_click;
}
function btnSearch_click() {
    helper.query('policy.ply_auditing_state_print_DW');  //搜索按钮初始事件函数
    addBtn();
    someBtnClick();
}
function btnFirstPage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadFirstPage','EAPForm','policy.ply_auditing_state_print_DW')
    addBtn();
    someBtnClick();
}
function btnPrePage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadPreviousPage','EAPForm','policy.ply_auditing_state_print_DW')
    addBtn();
    someBtnClick();
}
function btnNextPage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadNextPage','EAPForm','policy.ply_auditing_state_print_DW')
    addBtn();
    someBtnClick();
}
function btnLastPage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadLastPage','EAPForm','policy.ply_auditing_state_print_DW')
    addBtn();
    someBtnClick();
}
someBtnClick();
", 1);

            // The id set above lets later calls find the existing script, so the script is added
            // to the page only once.
            if (mainDoc.getElementById("bxzsjs") == null)
                ((IHTMLDOMNode)mainDoc.body).appendChild((IHTMLDOMNode)script);
        }

        /// <summary>
        /// Descends frames 5 → 0 → 0 to a menu frame and acts only when element menu1790001 exists
        /// there. After a 2000 ms delay, the script takes usercode and comcode from the href of the
        /// first link under menua01004. The first two cells of menu1790001 are then rewired to open
        /// host pages through OpenURL.
        /// </summary>
        public static void RewritePageGSC(HTMLDocument doc)
        {
            if (doc.frames.length < 8)
                return;
            var fc = doc.frames;
            var mainWindow = fc.item(5) as IHTMLWindow2;
            if (mainWindow == null)
                return;
            var mainDoc = mainWindow.document as HTMLDocument;
            if (mainDoc.frames.length < 1)
                return;
            fc = mainDoc.frames;
            var listWindow = fc.item(0) as IHTMLWindow2;
            if (listWindow == null)
                return;
            var listDoc = listWindow.document as HTMLDocument;
            if (listDoc.frames.length < 1)
                return;
            fc = listDoc.frames;
            var endWindow = fc.item(0) as IHTMLWindow2;
            if (endWindow == null)
                return;

            HTMLDocument endDoc1 = endWindow.document as HTMLDocument;
            if (endDoc1.getElementById("menu1790001") == null)
                return;

            // The codes are parsed by splitting. "x.jsp?a=1&usercode=U1&comcode=C2" splits on
            // '&usercode=' into "U1&comcode=C2", which then splits into usercode "U1" and comcode
            // "C2". Without '&usercode=' both stay null and are passed to OpenURL as null. The
            // first link of each cell gets OpenURL('1', ...) or OpenURL('2', ...) depending on
            // which of the two link texts it shows, whichever cell it is in.
            endWindow.execScript(
@"
!function () {
    setTimeout(function () {

        var usercode = null;
        var comcode = null;
        if (!usercode && !comcode) {
            var menua01004 = document.getElementById('menua01004');
            if (menua01004) {
                var menua01004_a = menua01004.getElementsByTagName('a');
                if (menua01004_a.length > 0) {
                    var menua01004_a_0 = menua01004_a[0];
                    var menua01004_a_0_href = menua01004_a_0.getAttribute('href');
                    if (menua01004_a_0_href) {
                        var usercode_comcodes = menua01004_a_0_href.split('&usercode=');
                        if (usercode_comcodes.length > 1) {
                            var usercode_comcode = usercode_comcodes[1];
                            usercode = usercode_comcode.split('&comcode=')[0];
                            comcode = usercode_comcode.split('&comcode=')[1];
                        }
                    }
                }
            }
        }
   
        var menu1790001 = document.getElementById('menu1790001');
        if (menu1790001) {
            var tds = menu1790001.getElementsByTagName('td');
            if (tds.length > 1) {
                var a1 = tds[0].getElementsByTagName('a');
                if (a1[0].innerText == '缴费清单查询') {
                    a1[0].onclick = null;
                    a1[0].onclick = function () {
                        window.top.myExtension.OpenURL('1', comcode, usercode);
                    }
                }
                else if(a1[0].innerText == '国寿收银台缴费'){
                    a1[0].onclick = null;
                    a1[0].onclick = function () {
                        window.top.myExtension.OpenURL('2', comcode, usercode);
                    }
                }


                var a2 = tds[1].getElementsByTagName('a');
                if (a2[0].innerText == '国寿收银台缴费') {
                    a2[0].onclick = null;
                    a2[0].onclick = function () {
                        window.top.myExtension.OpenURL('2', comcode, usercode);
                    }
                }
                else if(a2[0].innerText == '缴费清单查询'){
                    a2[0].onclick = null;
                    a2[0].onclick = function () {
                        window.top.myExtension.OpenURL('1', comcode, usercode);
                    }
                    
                }
            }
        }
    }, 2000);
}();
");
        }

        /// <summary>
        /// Recognised by frame 2's title and a toFind element. The script uses the page's jQuery
        /// ($) to hook clicks on toFind and the paging links. Each click clears any running poll
        /// and starts a new 1 s poll. The poll stops and adds buttons once policyList has rows and
        /// no bxtxbtn element exists yet, or stops without adding when policyNone is visible.
        /// </summary>
        public static void AddButtonForXAHNY(HTMLDocument doc)
        {
            if (doc.frames.length < 3)
                return;
            var fc = doc.frames;
            var mainWindow = fc.item(2) as IHTMLWindow2;
            if (mainWindow == null)
                return;
            var mainDoc = mainWindow.document as HTMLDocument;
            if (!mainDoc.title.Equals("安华农业保险"))
                return;
            if (mainDoc.getElementById("toFind") == null)
                return;
            // In addBtn, cell 1 of each row after the header gets a button. The type is '1' when
            // the number starts with 'PDDA' (for example "PDDA123") and '0' otherwise. Every
            // button shares id bxtxbtn, which the poll uses to tell that buttons are already
            // present.
            mainWindow.execScript(
@"
!function () {
    var timer = null;
    $('#toFind,.page a').click(function () {
        if(timer) {
            clearInterval(timer);
        }
        timer = setInterval(function () {
            if ($('#policyList tr').length > 0 && !document.getElementById('bxtxbtn')) {
                clearInterval(timer);
                addBtn();
            }
            if ($('#policyNone').is(':visible')) {
                clearInterval(timer);
            }

        }, 1000);
    })

    function addBtn() {
        var table = document.getElementById('policy_table');
        var trs = table.rows;
        for (var i = 1; i < trs.length; i++) {
            var bdNo = trs[i].cells[1].innerText;
            var type = bdNo.substr(0, 4) == 'PDDA' ? '1' : '0';
            var btn = createBtn('提交', bdNo, type);
            trs[i].cells[1].appendChild(btn);
        }
    }

    //创建提交按钮
    function createBtn(name, bdNo, type) {
        var btnSubmit = document.createElement('input');
        btnSubmit.value = name;
        btnSubmit.id = 'bxtxbtn';
        btnSubmit.type = 'button';
        btnSubmit.style.cssText = 'height:18px; color:white; background-color:brown; border: none; margin-left: 5px';
        btnSubmit.onclick = function () {
            window.top.myExtension.Submit('', bdNo, type);
        };
        return btnSubmit;
    }

}();
");

        }

        /// <summary>
        /// Checks only AllowPrintJS, not the page, and assigns window.plyPrintVouchers, replacing
        /// any global function of that name in the document's window. The function requires exactly
        /// one selected row. It asks a service about settlement fees for appNo; any result other
        /// than '0' is split on '######'. The first part picks an alert, a non-empty second part is
        /// shown inside it, and printing stops. Otherwise the tax-mark check may stop printing too.
        /// If not, the print page opens in a new window with CJointPly3yrsMrk as its query
        /// parameter.
        /// </summary>
        private static void printForHH_01(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS)
                return;

            var mainWin = doc.parentWindow;
            mainWin.execScript(
@"

!function () {
    function plyPrintVouchers() {
        var selectData = new Array();
        selectData = tool.getSelectedRows('policy.ply_auditing_state_print_DW');
        if (selectData.length > 1 || selectData.length < 1) {
            tool.alert('请选择一条数据！');
            return;
        }
        var appNo = selectData[0].getDWCol('CAppNo').getValue();
        var plyNo = selectData[0].getDWCol('CPlyNo').getValue();
        var prodNo = selectData[0].getDWCol('CProdNo').getValue();
        var prnNo = selectData[0].getDWCol('CPrnNo').getValue();
        var manualMrk = tool.getAttrValue(dwName, 'CManualMrk');//手工录入单
        var CJointPly3yrsMrk = tool.getAttrValue(dwName, 'CJointPly3yrsMrk');//三年联保手工出单标志'
        //XQ-4042	2017-10-13 对车险保单生成但是结算费用生成失败的保单进行管控的需求
        if (tool.sendXmlByServiceNoCheck([], 'policyQueryBizAction', 'getFeeFitFailedByAppNo', appNo)) {
            var resultMsg = tool.getResultMsg();
            if ('0' != resultMsg) {
                var msgArr = resultMsg.split('######');
                if (msgArr[1]) {
                    if ('1' == msgArr[0]) {
                        alert('结算费用获取失败，请按以下步骤操作：\n' +
                            '1、联系分公司业管人员在【保单结算费用特批设置】下录入保单生成时间(' + msgArr[1] + ')的跟单费用\n' +
                            '2、点击“缴费确认”按钮');
                    } else if ('2' == msgArr[0]) {
                        alert('结算费用获取失败，请按以下步骤操作：\n' +
                            '1、联系分公司业管人员在【保单结算费用特批设置】下录入保单重新生成时间(' + msgArr[1] + ')的跟单费用\n' +
                            '2、点击“生成结算费用”按钮');
                    } else if ('3' == msgArr[0]) {
                        alert('结算费用比例不符合监管要求，请按以下步骤操作：\n' +
                            '1、联系分公司业管人员在【保单结算费用特批设置】下录入保单生成时间(' + msgArr[1] + ')的跟单费用\n' +
                            '2、点击“缴费确认”按钮');
                    }
                } else {
                    if ('1' == msgArr[0]) {
                        alert('请到“待缴费”处进行“缴费确认”！');
                    } else if ('2' == msgArr[0]) {
                        alert('请重新生成结算费用！');
                    } else if ('3' == msgArr[0]) {
                        alert('结算费用比例不符合监管要求，请按以下步骤操作：\n' +
                            '1、联系分公司业管人员在【保单结算费用特批设置】下录入保单生成时间(今日)的跟单费用\n' +
                            '2、点击“缴费确认”按钮');
                    }
                }
                return;
            }
        }

        if (typeof (appNo) == 'undefined' || appNo == null || appNo == 'null') {
            tool.alert('请选择记录');
        } else {
            //devuser 2011.07.14 北京平台要求：拒绝缴纳税款的征收处理（1）	系统中可以生成有效保单，但不能打印保单等纸质凭证。
            //VsTax.CVsTaxMrk 缴税标志
            //01 拒绝缴纳	
            //02 同意缴纳	
            //03 已经缴纳	
            //只有北京平台的产品：030001机动车交强险，030003交强险摩托车定额保险  prodNo
            if (isBjSubDpt_(subSidiary) && (prodNo == PHCC_PROD_030001_ || prodNo == PHCC_PROD_030003_)) {
                if (tool.sendXmlByService(['policy.ply_auditing_state_print_DW'], 'policyQueryBizAction', 'queryCVsTaxMrk', plyNo)) {
                    var returnValue = tool.getResultMsg();
                    if (returnValue == 'false') {
                        tool.alert('保单号为' + plyNo + '的单据拒绝缴纳税款，不能打印保单等纸质凭证！', 400, 200);
                        return;
                    }
                }
            }//todo 车船税上平台的机构需要判断交强险则必须要有车船税打印码,否则不允许打印有价单证
            //helper.showModal('/pcisv7/core/jsp/vch/print/policyprint.jsp?CJointPly3yrsMrk=' + CJointPly3yrsMrk, appNo + '###' + plyNo + '###' + prodNo + '###' + 'list' + '###' + prnNo + '###' + manualMrk, 700, 400, true, '');
            window.open('/pcisv7/core/jsp/vch/print/policyprint.jsp?CJointPly3yrsMrk=' + CJointPly3yrsMrk);
        }
    }
    window.plyPrintVouchers=plyPrintVouchers;
}();
");
        }
    }
}
