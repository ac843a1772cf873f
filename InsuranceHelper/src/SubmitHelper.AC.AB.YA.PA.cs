/*
 * Injects JavaScript into pages of several insurer web systems so that rows of their query grids
 * gain a submit button, and copies grid data into MyApplication. Each public method walks a fixed
 * chain of frames by index and checks the target document's title, returning quietly when a frame
 * count, window or title does not match. The injected handlers read numbers from the clicked row
 * and call window.top.myExtension.Submit, so the host must expose that object on the top window.
 * Helpers such as printForAC, printForYA, GetDataPA and printJSForPA are called in a fixed order
 * around each injection.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        //平安  出单  在核单查询中添加提交按钮
        public static void AddButtonForAC(mshtml.HTMLDocument doc)
        {
            // printForAC runs on the outer document before any frame check, so it runs even when
            // the query page is not loaded.
            printForAC(doc);
            if (doc.frames.length < 2)
            {
                return;
            }
            // Frame 1 of the outer document must itself hold at least five frames: frame 0
            // supplies the department element and frame 3 holds the query page.
            var iw = doc.frames.item(1) as mshtml.IHTMLWindow2;
            if (iw == null)
            {
                return;
            }

            var doc1 = iw.document as mshtml.HTMLDocument;
            if (doc1.frames.length < 5)
            {
                return;
            }

            var iw1 = doc1.frames.item(3) as mshtml.IHTMLWindow2;
            var iw0 = doc1.frames.item(0) as mshtml.IHTMLWindow2;
            if (iw1 == null)
            {
                return;
            }

            var doc11 = iw1.document as mshtml.HTMLDocument;
            var doc0 = iw0.document as mshtml.HTMLDocument;

            // Only a query page with exactly this title is processed.
            if (!doc11.title.Equals("投保已核单查询"))
            {
                return;
            }

            var tb = doc11.getElementById("dw_body_table_policy.app_auditing_DW") as mshtml.IHTMLElement;
            // The grid's XML goes to Pin_Getted and the department text from frame 0 goes to
            // OtherInfo before the table check, so both values are updated even when the table is
            // missing.
            string dwXml = doc11.getElementById("dwXml_policy.app_auditing_DW").innerHTML;

            var opdpt = doc0.getElementById("opDpt") as mshtml.IHTMLElement;
          
            MyApplication.Pin_Getted = dwXml;
            MyApplication.OtherInfo = opdpt.innerHTML;
            if (tb == null)
            {
                return;
            }
           
            // The script element gets the id bxzsjs, which the check below uses to avoid adding
            // the block twice.
            var btnScript = doc11.createElement("script");
            btnScript.setAttribute("id", "bxzsjs");
            btnScript.setAttribute("type", "text/javascript");
            // btnOnClick reads cells 1 and 2 as the two numbers and cell 9 as a code, mapping
            // '0336' to '0', '0330' to '1' and anything else to an empty string. addBtn needs at
            // least two rows and fifteen header cells. It skips the header row and prepends a
            // button to cell 2 of each row whose cell 2 is not empty. The search and paging
            // wrappers run the grid's own action, then addBtn and someBtnClick.
            string code = @"
            function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[1].innerText;
    var bdNo = tds[2].innerText;
    var type = tds[9].innerText;
    if(type=='0336')
        type='0';
    else if(type=='0330')
        type='1';
    else
        type='';
    window.top.myExtension.Submit(tbdNo, bdNo, type);
}
function addBtn() {
    var table = document.getElementById('dw_body_table_policy.app_auditing_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    if (trs[0].cells.length < 15) {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[2]
        //td.style.textAlign = 'right';
        //td.style.width='165px';
        if (i == 0) {
            //cell.innerHTML = '<label>台账</label>';
            //cell.style.backgroundColor = '#FFFFFF';
        }
        else {
            if (td.innerText.length == 0) {
                continue;
            }
            td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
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
    
    helper.query('policy.app_auditing_DW');setTimeout('document.getElementById(\'DIV_PROMPTINFO\').style.display=\'none\'',0);  //搜索按钮初始事件函数
    addBtn();
    someBtnClick();
}
function btnFirstPage_click() {

    dwManager.activeDWName='policy.app_auditing_DW';dsSessionMgrNew('loadFirstPage','EAPForm','policy.app_auditing_DW');
    addBtn();
    someBtnClick();
}
function btnPrePage_click() {

    dwManager.activeDWName='policy.app_auditing_DW';dsSessionMgrNew('loadPreviousPage','EAPForm','policy.app_auditing_DW'); 
    addBtn();
    someBtnClick();
}
function btnNextPage_click() {

    dwManager.activeDWName='policy.app_auditing_DW';dsSessionMgrNew('loadNextPage','EAPForm','policy.app_auditing_DW');
    addBtn();
    someBtnClick();
}
function btnLastPage_click() {

    dwManager.activeDWName='policy.app_auditing_DW';dsSessionMgrNew('loadLastPage','EAPForm','policy.app_auditing_DW'); 
    addBtn();
    someBtnClick();
}
someBtnClick();
addBtn();
";
            // The script source is supplied through the text attribute before the element is
            // inserted.
            btnScript.setAttribute("text", code);
            // If a bxzsjs block already exists, the new element is dropped and the earlier script
            // stays active.
            if (doc11.getElementById("bxzsjs") == null)
            {
                ((mshtml.IHTMLDOMNode)doc11.body).appendChild((mshtml.IHTMLDOMNode)btnScript);
            }

            // printForAC_01 runs on the inner query document, and only after the table was found.
            printForAC_01(doc11);
        }

        //平安  修改  从核单查询读取数据
        public static void AddButtonForAB(mshtml.HTMLDocument fdoc)
        {
          
            // The document passed in must already be the frameset, with frame 0 and frame 3 as in
            // AddButtonForAC. This method adds no button; it only copies the grid XML and the
            // department filter value.
            if (((mshtml.IHTMLFramesCollection2)fdoc.frames).length < 5)
            {
                return;
            }
            var fs = fdoc.frames;
            var iw1 = fs.item(3) as mshtml.IHTMLWindow2;
            var iw0 = fs.item(0) as mshtml.IHTMLWindow2;
            if (iw1 == null)
            {
                return;
            }

            var doc1 = iw1.document as mshtml.HTMLDocument;
            var doc0 = iw0.document as mshtml.HTMLDocument;
            if (!doc1.title.Equals("投保已核单查询"))
            {
                return;
            }

            var tb = doc1.getElementById("dw_body_table_policy.app_auditing_DW") as mshtml.IHTMLElement;
            string dwXml = doc1.getElementById("dwXml_policy.app_auditing_DW").innerHTML;
            var dpt = doc1.getElementById("filter_policy.app_auditing_DW_CDptCde_Show") as mshtml.IHTMLInputElement;
            MyApplication.Pin_Getted = dwXml;
            // OtherInfo is overwritten only when the filter field has a default value, so an
            // earlier value is kept when the field is empty.
            if (!string.IsNullOrEmpty(dpt.defaultValue))
            {
                MyApplication.OtherInfo = dpt.defaultValue;
            }
        }

        //永安 出单
        public static void AddButtonForYA(mshtml.HTMLDocument doc)
        {
            // printForYA runs on the outer document before any frame check.
            printForYA(doc);
            if (doc.frames.length < 2)
            {
                return;
            }

            // Path is outer frame 1, then its frame 1, whose document must have the title being
            // checked.
            var iw = doc.frames.item(1) as mshtml.IHTMLWindow2;
            if (iw == null)
            {
                return;
            }

            var doc0 = iw.document as mshtml.HTMLDocument;
            if (doc0.frames.length < 2)
            {
                return;
            }

            var iw1 = doc0.frames.item(1) as mshtml.IHTMLWindow2;
            if (iw1 == null)
            {
                return;
            }

            var doc1 = iw1.document as mshtml.HTMLDocument;
            if (doc1.title != "查询")
            {
                return;
            }

            // Unlike AddButtonForAC there is no bxzsjs check here, so each call appends another
            // script block.
            var btnScript = doc1.createElement("script");
            btnScript.setAttribute("id", "bxzsjs");
            btnScript.setAttribute("type", "text/javascript");
            // btnOnClick splits cell 2: characters 0 to 17 give tbdNo and everything from index 20
            // gives bdNo. insType is '1' when bdNo's four characters from index 7 equal '0301',
            // otherwise '0'. addBtn looks up the first table with class yui-dt-table on every
            // call. It returns once any bxzsbtn element exists, so only the first pass adds
            // buttons. Rows 0 and 1 are skipped, and a button goes into cell 3 when cell 2 holds
            // more than 20 characters. It runs after 1 second, and again 2 seconds after the save
            // button's queryTask.
            string code = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.cells;
    var nos = tds[2].innerText
    var tbdNo = nos.substr(0,18);
    var bdNo = nos.substr(20);
    var insType = (bdNo.substr(7,4) == '0301') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
var table = null;
function addBtn() {
    //if(!table) {
        var tables = document.getElementsByTagName('table');
        for (var i = 0; i < tables.length; i++) {
            if(tables[i].className == 'yui-dt-table') {
             table = tables[i];
             break;
             }
         }
    //}
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    var trs = table.rows;
    var l = trs.length;
    if (l < 2) {
        return;
    }
    for (var i = 0; i < l; i++) {
        if (i > 1) {
            var tr = trs[i];
            var td2 = tr.cells[2];  //投保单/保单
            var td3 = tr.cells[3];  //车牌
            td3.style.textAlign = 'left';
            if(td2.innerText.length > 20) {
                td3.insertAdjacentHTML('afterBegin', ""<input id='bxzsbtn' type='button' value='提交' onclick='btnOnClick(this);' style='height:15px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
            }
        }
    }
}
try {
    window.setTimeout(function () {
            addBtn();
    },1000);
}
catch(err) {};
var search = document.getElementById('insured_btn_Save');
search.onclick = function () {
    queryTask();
    window.setTimeout(function () {
            addBtn();
    },2000);
}
";
            btnScript.setAttribute("text", code);
            ((mshtml.IHTMLDOMNode)doc1.body).appendChild((mshtml.IHTMLDOMNode)btnScript);
        }

        //平安健康险
        public static void AddButtonForPA(mshtml.HTMLDocument doc)
        {
            // RewritePagePa and GetDataPA run on the outer document before the title check, so
            // they run for any page.
            RewritePagePa(doc);
            GetDataPA(doc);
            if (doc.frames.length < 1)
            {
                return;
            }

            var iw = doc.frames.item(0) as mshtml.IHTMLWindow2;
            if (iw == null)
            {
                return;
            }

            var doc0 = iw.document as mshtml.HTMLDocument;
            // The frame 0 document must exist and carry the expected title.
            if (doc0 == null || !doc0.title.Equals("投保跟踪"))
            {
                return;
            }
            // window.bxtxIsCompleteAddBtn makes the block run once per frame window, so handlers
            // are not bound twice. addBtn uses the third table and finds the status and
            // product-name columns by header text. It adds a button to cell 2 of rows 1 to
            // length−3 whose status text contains the matched phrase. Example: 10 rows gives rows
            // 1 to 7. bxtxOnClick sends an empty tbdNo, and insType depends on the product-name
            // cell. checkLoading retries every 200 ms while #loading is visible. The flag
            // attribute stops the paging links from being bound twice.
            iw.execScript(@"
!function () {
    var chanpingname=null;
    if(window.bxtxIsCompleteAddBtn)
        return;
    if (document.title != '投保跟踪')
        return;
    window.bxtxOnClick = function bxtxOnClick(obj) {
        var tr = obj.parentElement.parentElement;
        var tds = tr.cells;
        var tbdNo = '';
        var bdNo = tds[2].firstChild.innerText;
        var insType = (tds[chanpingname].innerText.indexOf('交') > -1) ? '1' : '0';
     
        window.top.myExtension.Submit(tbdNo, bdNo, insType);
    }
    function addBtn() {
        if ($('#bxtxsbtn').is(':visible'))
            return;
        var table = document.getElementsByTagName('table')[2];
        var trs = table.rows;
        var length = trs.length;
        if (length < 3)
            return;
        var jishu = null;
        var trs0=trs[0];
        for(var m=0;m<trs0.cells.length;m++){
            if(trs0.cells[m].innerText=='状态'){
              jishu=m;
            }
            if(trs0.cells[m].innerText=='产品名称'){
                chanpingname=m;
            }
        }
        if(jishu){
          for (var i = 1; i < length - 2; i++) {
              var tr = trs[i];
              var td = tr.cells[2];
              //var td6 = tr.cells[6];
              var td11 = tr.cells[jishu];
              if (td11.innerText.indexOf('已承保') > -1)
                  td.insertAdjacentHTML('beforeEnd', '<input id=\'bxtxsbtn\' type =\'button\' value =\'提交\' title =\'出单工作台\' onclick =\'bxtxOnClick(this);\' style =\'height:16px; float:right; color:white; background-color:brown; border: none;\' />');
          }
          if(!$('a[ng-click=\'func.forwardPage()\']').attr('flag')) {
              $('a[ng-click=\'func.forwardPage()\']').bind('click', checkLoading).attr('flag','true');
              $('a[ng-click=\'func.nextPage()\']').bind('click', checkLoading);
              $('input[ng-blur=\'func.jumpPage()\']').blur(checkLoading);
          }
        }  
    }
    $('button[ng-if=\'ctrl.isShowSeletemodel==0\']').bind('click', checkLoading);
    function checkLoading() {
        if (!$('#loading').is(':visible'))
            addBtn();
        else
            window.setTimeout(checkLoading, 200);
    }
    window.bxtxIsCompleteAddBtn = true;
  }();
", "JScript");
            // printJSForPA receives the inner frame document, not the outer one.
            printJSForPA(doc0);
        }

        private void WebBrowser_BeforeNavigate2(Object pDisp, ref Object URL, ref Object Flags, ref Object TargetFrameName,
            ref Object PostData, ref Object Headers, ref bool Cancel)
        {
            // Post data is decoded as ASCII only when it arrives as a byte array; any other value
            // gives an empty string.
            string strPostData = PostData is byte[] ? Encoding.ASCII.GetString((byte[])PostData) : string.Empty;
        }

        //平安健康险   重写 首页的 弹窗方法  
        public static void RewritePagePa(mshtml.HTMLDocument doc)
        {
            // Only frame 0 of the outer document is inspected; its document must carry the
            // expected title.
            if (doc.frames.length < 1)
            {
                return;
            }
            var iw = doc.frames.item(0) as mshtml.IHTMLWindow2;
            if (iw == null)
            {
                return;
            }

            var doc0 = iw.document as mshtml.HTMLDocument;
            if (doc0 == null || !doc0.title.Equals("首页"))
            {
                return;
            }
// After a 500 ms delay, each of the two elements that exists gets its click handler replaced so
// that it opens a fixed address in a new window. An element that is missing is skipped.
iw.execScript(@"
!function () {
    setTimeout(function () {
        var bxtx_toibcsWriter=document.getElementById('toibcsWriter');
        var bxtx_toibcsActivityWriter=document.getElementById('toibcsActivityWriter');
        if(bxtx_toibcsWriter){
            bxtx_toibcsWriter.onclick=function(){
                window.open('https://icore-pts.pingan.com.cn/ebusiness/auto/newness/toibcswriter.do?transmitId=apply&partnerCode=');
            }
        }

        if(bxtx_toibcsActivityWriter){
            bxtx_toibcsActivityWriter.onclick=function(){
                window.open('https://icore-pts.pingan.com.cn/ebusiness/auto/newness/toibcsactivitywriter.do?transmitId=apply');
            }
        }

    }, 500);
}();
", "JScript");
        }
    }
}
