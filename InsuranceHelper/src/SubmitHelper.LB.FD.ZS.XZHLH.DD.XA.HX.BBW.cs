/*
 * Injects helper markup and JavaScript into particular query pages shown in an IE-based browser
 * control, so that result rows get buttons that pass policy numbers back to the host through the
 * top window's myExtension.Submit. Each AddButtonFor method first checks that the top document, or
 * one frame picked by its position, matches a single page layout by frame count, URL, title or
 * text, and returns quietly when it does not. Most of them then build a script element with id
 * bxzsjs, put the page-specific code in its text, and append it only when no bxzsjs element exists
 * yet, so repeated calls on the same document inject once. The injected code runs inside the page
 * and depends on that page's own element ids, table positions and functions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using mshtml;

namespace InsuranceHelper {
    public partial class SubmitHelper {



        /**
        * 在获取临保通数据的 [上传数据] 按钮旁边添加一个按钮, 用以打开IE模式的[出单助手]窗口
        * 之所以添加这个按钮, 是因为临保通在网落保单查询后会自动刷新页面, 无法使用个用除了IE之外的其它浏览器打开窗口
        */
        private static void AddButtonForLB(HTMLDocument doc) {
            // Any exception from the DOM calls is swallowed, which leaves the page as it was.
            try {
                // The notice is added only when the page's text contains its own unsupported-HTML5
                // message, and other pages are left alone.
                if (doc.body.innerText.Contains("浏览器不支持HTML5")) {
                    // Prepends a notice at the start of body. Its link calls StartOtherWebbrowser
                    // on the top window's myExtension object.
                    doc.body.insertAdjacentHTML("afterBegin", "<div style='padding-left:250px;font-weight:bold'>请直接点击上方 <span style='color: red'>&uarr;上传数据</span> 按钮 进行抓单(台账)操作, 录单/打单请使用以下推荐浏览器, 或者点击这里\r\n<a href='#' onclick='javascript:window.top.myExtension.StartOtherWebbrowser();'>出单/打单</a>\r\n</div>");
                }

            }
            catch { }

        }

        /**    
         *   为米粒儿网站的最新保单查询的结果集的每一行上都附加一个 [提交] 按钮
         * 
         *   因为米粒儿的查询结果集已返回后, 再点击 [上一页][下一页] 时，不会重新读取“提交”按钮，可以直接点击
         *   但是当再次搜索时, 米粒儿的按钮会消失, 所以要重新添加按钮
         */
        private static void AddButtonForFD(HTMLDocument doc) {

            // Guard for the frame layout: with fewer than three frames this cannot be the query
            // page, so nothing is injected.
            if (doc.frames.length < 3)
                return;

            // The frames collection takes its index as a by-ref object (a COM VARIANT), so the
            // number is boxed into a variable. 1 is the second frame, counted from zero.
            object index = 1;
            IHTMLWindow2 win = doc.frames.item(ref index) as IHTMLWindow2;
            // as yields null when the item is not a window, and that ends the method.
            if (win == null)
                return;



            // Everything below works on this frame's document, not on doc.
            HTMLDocument subdoc = win.document as HTMLDocument;     //右下角的iframe

            // The first LEGEND in the frame identifies the page, and with none the layout does not
            // match.
            IHTMLElementCollection collection = subdoc.getElementsByTagName("LEGEND");
            if (collection.length <= 0)
                return;



            // The comparison is exact, so a legend with extra whitespace or other text stops the
            // injection.
            if (((IHTMLElement)collection.item(0, Type.Missing)).innerText != "最新保单查询")
                return;

            /*******添加script标签到页面***********************************/

            //在 <body> 里面 添加一个js标签
            IHTMLElement element = subdoc.createElement("script");
            // The id bxzsjs marks the injected script. The lookup before appendChild uses it, so a
            // repeated call on the same frame document keeps the first copy and drops this new
            // element.
            element.setAttribute("id", "bxzsjs");
            // In the script below, each doubled quote in the verbatim string becomes one double
            // quote in JavaScript. btnOnClick climbs from the button to its row and submits the
            // text of cells[index]. The cells[2] button sends type 1 from column 2, and the
            // cells[3] button sends type 0 from column 3, each with an empty first argument.
            // addBtn works on the fifth table, adds buttons to non-empty cells only, and stops if
            // any bxzsbtn already exists.
            element.setAttribute("type", "text/javascript");

            //添加对 **最新保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
function btnOnClick(obj,type,index) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[index].innerText;
    var insType = type+'';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var table = document.getElementsByTagName('table').item(4);
    var trs = table.rows;
    var l = trs.length;
    //if (l < 2) {
       //return;
    //}
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td1 = tr.cells[2]
        var td2 = tr.cells[3]
        //td.style.textAlign = 'right';
        //
        if (td1.innerText.length > 0) {
            td1.insertAdjacentHTML('beforeEnd', "" <input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1,2);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
        if (td2.innerText.length > 0) {
            td2.insertAdjacentHTML('beforeEnd', "" <input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0,3);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
var btnSearch = document.getElementById('search');
if (btnSearch) {
    btnSearch.onclick = function () {
        queryAction();
        if(!document.getElementById('bxzs001'))
            btnSearch.insertAdjacentHTML('beforeBegin', ""<input type='button' id='bxzs001' value='显示提交' title='出单工作台' onclick='addBtn();' style='height:20px;  margin-right:20px; color:white; background-color:brown; border: none;' />"");
    }
}
");

            // When appended, the script replaces the search button's onclick. The new handler runs
            // the page's queryAction and then, once only (id bxzs001), puts a 显示提交 button before
            // the search button that calls addBtn.
            if (subdoc.getElementById("bxzsjs") == null) {
                ((IHTMLDOMNode)subdoc.body).appendChild((IHTMLDOMNode)element);
            }



        }




        /*
        *   在 郑州 网站的 投保单查询 的结果集的每一行上都附加一个 [提交] 按钮
        * 
        *   因为郑州的查询结果集已返回后, 再点击 [上一页][下一页] 时，不会重新读取“提交”按钮，可以直接点击
        *   但是当再次搜索时, 郑州的按钮会消失, 所以要重新添加按钮
        */
        private static void AddButtonForZS(HTMLDocument doc) {


            //如果页面布局有frames, 说明是郑州查询列表的布局
            if (doc.frames.length < 4)
                return;

            // This is the fourth frame (zero-based index 3), boxed for the by-ref COM call. The
            // guard above requires at least four frames.
            object index = 3;
            IHTMLWindow2 win = doc.frames.item(ref index) as IHTMLWindow2;
            if (win == null)
                return;

            HTMLDocument subdoc = win.document as HTMLDocument;     //右下角的iframe
            // Only the frame whose title is exactly 投保单查询 is handled.
            if (!subdoc.title.Equals("投保单查询"))
                return;


            //获取上CSS样式的节点
            var l = subdoc.getElementById("dw_body_table_policy.app_auditing_query_DW");
            // The injected addBtn and someBtnClick look up this result table and the paging
            // buttons by id, so the method stops here if the table is absent.
            if (l == null) {
                return;
            }


            /*******添加script标签到页面***********************************/

            //在 <body> 里面 添加一个js标签
            IHTMLElement element = subdoc.createElement("script");
            // This is the same marker id the other methods use, and the check before appendChild
            // relies on it.
            element.setAttribute("id", "bxzsjs");
            // btnOnClick submits cells 3 and 4 of the button's row, with type '0' when cell 2
            // contains 商 and '1' otherwise. addBtn needs at least two rows and skips row 0, the
            // header. It right-aligns cells[4] and appends a button wherever that cell has text.
            // someBtnClick sets the onclick of the search and four paging buttons to wrappers that
            // run the page's own loader, then addBtn, then someBtnClick again, because the page
            // drops those handlers after a click. The script's last line calls someBtnClick, so
            // the wrappers are in place as soon as the script is appended.
            element.setAttribute("type", "text/javascript");

            //添加对 **投保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[3].innerText;
    var bdNo = tds[4].innerText;
    var type = tds[2].innerText;
    //var ysNo = tds[13].innerText;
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
        var td = tr.cells[4]
        td.style.textAlign = 'right';
        //td.style.width='220px';
        if(i != 0 && td.innerText.length > 0) {
            td.insertAdjacentHTML('beforeEnd', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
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
    helper.query('policy.app_auditing_query_DW');;  //搜索按钮初始事件函数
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

            // If an earlier call already injected bxzsjs, the new element is never attached, and
            // someBtnClick does not run a second time.
            if (subdoc.getElementById("bxzsjs") == null) {
                ((IHTMLDOMNode)subdoc.body).appendChild((IHTMLDOMNode)element);
            }



        }


        /*
        * 在 星A 网站的 投保单查询 的结果集的每一行上都附加一个 [提交] 按钮
        * 
        *   因为星A的查询结果集已返回后, 再点击 [上一页][下一页] 时，不会重新读取“提交”按钮，可以直接点击
        *   但是当再次搜索时, 星A的按钮会消失, 所以要重新添加按钮
        */
        public static void AddButtonForXZHLH(HTMLDocument doc) {
            // Unlike the frame-based methods, this one works on the top document itself, matched
            // by URL and by exact title.
            if (!doc.url.Contains("jscd.cic.cn"))
                return;

            if (!doc.title.Equals("保单查询"))
                return;

            //获取查询按钮
            var a1 = doc.getElementById("searchBtnPolicy");
            // The injected script dereferences searchBtnPolicy at its top level and would throw in
            // the page without it, so the method returns instead.
            if (a1 == null) {
                return;
            }

            /*******添加script标签到页面***********************************/
            //在 <body> 里面 添加一个js标签
            IHTMLElement element = doc.createElement("script");
            // This marker id is checked before appendChild below.
            element.setAttribute("id", "bxzsjs");
            // btnOnClick sends the trimmed text of cells[3] as the second argument, with an empty
            // first argument and the type as a string. addBtn stops if a bxzsbtn exists and uses
            // the fourth table, keeping it in mytable. For every row, including row 0, it
            // left-aligns cells[3] and appends a button: type 1 when cells[2] contains 交,
            // otherwise 0. On running, the script places a 显示提交 button before the first child of
            // the search button's parent, and that button calls addBtn.
            element.setAttribute("type", "text/javascript");

            //添加对 **最新保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
function btnOnClick(obj,type) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    //var tbdNo = tds[3].innerText.trim();
    var bdNo = tds[3].innerText.trim();
    window.top.myExtension.Submit('', bdNo, type +'');
}
var mytable;
function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var tables = document.getElementsByTagName('table');
    var table = tables.item(3);
    mytable = table;
    var trs = table.rows;
    var l = trs.length;
    if (l<1)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td2 = tr.cells[2]
        var td3 = tr.cells[3]
        td3.style.textAlign = 'left';
        if (td2.innerText.indexOf('交') > -1) {
            td3.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
        else {
            td3.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
    //page();  //添加上页,下页事件
}
// var sb = document.getElementById('searchBtnPolicy');
// sb.onclick = function() {
//     window.setTimeout(function () {
//             addBtn();
//     },2000);
// }

function page() {
    var div = mytable.parentElement.nextSibling;
    var aaa = div.getElementsByTagName('a');
    for (var i = 0; i < aaa.length; i++) {
        if (aaa[i].innerText == '下页' || aaa[i].innerText == '上页' || aaa[i].innerText == '首页' || aaa[i].innerText == '尾页') {
            aaa[i].onclick = function () {
                window.setTimeout(function () {
                    addBtn();
                }, 2000);
            }
        }
    }
}
var searchBtnPolicy=document.getElementById('searchBtnPolicy').parentElement.firstElementChild;
searchBtnPolicy.insertAdjacentHTML('beforeBegin', ""<input type='button' value='显示提交' onclick='addBtn();' style='height:30px; margin:2px; color:white; background-color:brown;' />"");

");
            // While bxzsjs is present, the 显示提交 button is not inserted a second time.
            if (doc.getElementById("bxzsjs") == null) {
                ((IHTMLDOMNode)doc.body).appendChild((IHTMLDOMNode)element);
            }

        }



        /*
        * 在 大地 网站的 投保单查询/保单查询 的结果集的每一行上都附加一个 [提交] 按钮
        * 
        *   因为大地的查询结果集已返回后, 再点击 [下一页] 时，不会重新读取“提交”按钮，可以直接点击
        */
        private static void AddButtonForDD(HTMLDocument doc) {


            //如果页面布局有frames, 说明是查询列表的布局
            if (doc.frames.length < 6)
                return;

            // This is the fifth frame (index 4). The guard above requires at least six frames.
            object index = 4;
            IHTMLWindow2 win = doc.frames.item(ref index) as IHTMLWindow2;
            if (win == null)
                return;

            HTMLDocument subdoc = win.document as HTMLDocument;     //右下角的iframe
            // Either of two exact titles is accepted, so the same script serves both list pages.
            if (!subdoc.title.Equals("投保单显示列表") && !subdoc.title.Equals("保单查询"))
                return;



            /*******添加script标签到页面***********************************/

            //在 <body> 里面 添加一个js标签
            IHTMLElement element = subdoc.createElement("script");
            // This marker id is checked before appendChild below.
            element.setAttribute("id", "bxzsjs");
            // The script uses the page's $ function, in jQuery style, to bind a click handler to
            // inputs named buttonSubmit. Each click waits 3000 ms and then inserts a button after
            // every A that is a direct child of a TD inside #_queryPage_list. Rows rendered after
            // that delay get no button. btnOnClick sends the trimmed text of the whole cell, link
            // text included, with type none and an empty first argument.
            element.setAttribute("type", "text/javascript");

            //添加对 **投保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
$('input[name=\'buttonSubmit\']').click(function () {
    setTimeout(function () {
       $('#_queryPage_list TD>A').after('<input type=\'button\' value=\'提交\' onclick=\'btnOnClick(this)\' style=\'height:16px; margin-left:10px; color:white; background-color:brown; border: none;\'>');
    }, 3000);
});

function btnOnClick(obj) {
    var td = obj.parentElement;
    var bdNo = td.innerText.trim();
    window.top.myExtension.Submit('', bdNo, 'none');
}
");

            // The binding happens when the script runs, so keeping a single copy stops a second
            // click handler from inserting two buttons per link.
            if (subdoc.getElementById("bxzsjs") == null) {
                ((IHTMLDOMNode)subdoc.body).appendChild((IHTMLDOMNode)element);
            }


        }


        /*
       *   在大地 网站的 投保单查询 的结果集的每一行上都附加一个 [提交] 按钮
       * 
       *   因为 投保单状态查询 查询结果集已返回后, 再点击 [上一页][下一页] 时，不会重新读取“提交”按钮，可以直接点击
       *   但是当再次搜索时, 按钮会消失, 所以要重新添加按钮
       */
        public static void AddButtonForXA(HTMLDocument doc) {
            //如果页面布局有frames, 说明是查询列表的布局
            if (doc.frames.length < 3)
                return;

            // A local reference to the frames collection, used for the lookup below.
            FramesCollection c = doc.frames;    //页面上的所有frame

            // This is the third frame (index 2), with at least three frames required by the guard.
            object index = 2;
            IHTMLWindow2 win = c.item(ref index) as IHTMLWindow2;
            if (win == null)
                return;

            HTMLDocument subdoc = win.document as HTMLDocument;     //右下角的iframe
            // The frame is matched by the exact title 投保单显示列表.
            if (!subdoc.title.Equals("投保单显示列表"))
                return;

            //获取所有<table> 标签
            IHTMLElementCollection tables = subdoc.getElementsByTagName("table");
            // No table means no result grid, so nothing is injected. The injected addBtn also
            // reads the first table.
            if (tables.length < 1)
                return;

            //查询表格
            IHTMLElement element2 = tables.item(0, Type.Missing) as IHTMLElement;




            /*******添加script标签到页面***********************************/

            //在 <body> 里面 添加一个js标签
            IHTMLElement element = subdoc.createElement("script");
            element.setAttribute("id", "bxzsjs");
            // addBtn needs at least two rows and loops from row 1 to l-2, leaving out row 0 and
            // the last row. Each row gets a right-aligned button at the start of cells[0].
            // btnOnClick reads cells[0] and takes the type from its characters at positions 3 and
            // 4: for ABC07X, substr(3,2) is 07, giving 1, and ABC08X gives 0. The script ends by
            // calling addBtn. It is appended without the bxzsjs check, so every call that reaches
            // it adds another copy and runs addBtn again.
            element.setAttribute("type", "text/javascript");

            //添加对 **投保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].innerText;
    var insType = (bdNo.substr(3,2) == '07') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}


function addBtn() {
    var table = document.getElementsByTagName('table').item(0);
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    //trs[0].cells[0].insertAdjacentHTML('afterBegin', ""<input type='button' value='提交选中' title='出单工作台' onclick='checkOn( );' style='height:16px; margin-right:20px; color:white; background-color:brown; border: none;' />"");
    for (var i = 1; i < l-1; i++) {
        var tr = trs[i];
        var td = tr.cells[0]
        
        td.style.textAlign = 'right';
        td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        //td.insertAdjacentHTML('afterBegin', ""<input id='""+i+""' type='checkBox' onclick='abc();' >"");
    }
}
addBtn();


");
            ((IHTMLDOMNode)subdoc.body).appendChild((IHTMLDOMNode)element);



        }




        /*
        *   在 华夏 网站的 保单查询 的结果集的每一页都附加一个 [提交] 按钮
        */
        private static void AddButtonForHX(HTMLDocument doc) {


            //如果页面布局有frames, 说明是查询列表的布局
            if (doc.frames.length < 4)
                return;

            // A local reference to the frames collection, used for the lookup below.
            FramesCollection c = doc.frames;    //页面上的所有frame

            // This is the third frame (index 2), although the guard requires four frames.
            object index = 2;
            IHTMLWindow2 win = c.item(ref index) as IHTMLWindow2;
            if (win == null)
                return;

            HTMLDocument subdoc = win.document as HTMLDocument;     //右下角的iframe
            // The frame is recognised by the text 最新保单查询 anywhere in its body markup, not by its
            // title.
            if (!subdoc.body.innerHTML.Contains("最新保单查询"))
                return;


            /*******添加script标签到页面***********************************/

            //在 <body> 里面 添加一个js标签
            IHTMLElement element = subdoc.createElement("script");
            // This marker id is checked before appendChild below.
            element.setAttribute("id", "bxzsjs");
            // The script is a self-invoking function, so its helpers stay local and it runs once
            // when appended. It stops if no element is named buttonQuery. Otherwise addClickEvent
            // gives the first one addbtn as a click handler, using attachEvent when present and
            // addEventListener otherwise. addbtn polls every 500 ms for ResultTable in the
            // QueryResultFrame frame with more than one row. On success it adds buttons, resets
            // times, and hooks the paging links to addbtn. After ten misses (about five seconds)
            // it resets times and waits for the next click.
            element.setAttribute("type", "text/javascript");

            //添加对 **投保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
    !function () {
        var btns = document.getElementsByName('buttonQuery');
        if (btns.length == 0)
            return;
        addClickEvent(btns[0],addbtn); //对查询按钮附加事件

        var times=0;
        function addbtn() {
            if (times >= 10) {
                times = 0;
                return;
            }
            setTimeout(function () {
                var table = document.frames['QueryResultFrame'].document.getElementById('ResultTable');
                if(table!=null && table.rows.length>1) {
                    addSubmitBtn();
                    times=0;
                    page();
                }
                else {
                    times++;
                    addbtn();
                }
            }, 500)
        }
        
        //对'上一页' '下一页' '首页' '末页' 添加事件
        function page() {
            var aaa = document.frames['QueryResultFrame'].document.getElementById('div').nextSibling.rows[0].getElementsByTagName('a');
            for(var i = 0; i < aaa.length; i++) {
                addClickEvent(aaa[i],addbtn);
            }
        }

        //添加提交按钮
        function addSubmitBtn() {
            var table = document.frames['QueryResultFrame'].document.getElementById('ResultTable');
            if(document.frames['QueryResultFrame'].document.getElementsByName('bxtxbtn').length >0 )
                return
            for(var i = 1; i<table.rows.length; i++) {
                var td0 = table.rows[i].cells[0];
                var td1 = table.rows[i].cells[1];
                var code = td1.innerText;
                var bdNo = td0.innerText;
                if(code.indexOf('1359')>-1) {
                    td0.appendChild(createBtn('商业',bdNo, '0'));
                    td0.appendChild(createBtn('交强',bdNo, '1'));
                }
                else if(code.indexOf('0802')>-1) {
                    td0.appendChild(createBtn('提交',bdNo, '0'));
                }
                else if(code.indexOf('0801')>-1) {
                    td0.appendChild(createBtn('提交',bdNo, '1'));
                }
                else {
                    td0.appendChild(createBtn('提交',bdNo,'none'));
                }
                
            }
        }
        
        //创建提交按钮
        function createBtn(name,bdNo,type) {
            var btnSubmit = document.createElement('input');
            btnSubmit.value = name;
            btnSubmit.name = 'bxtxbtn';
            btnSubmit.type = 'button';
            btnSubmit.style.cssText='height:18px; color:white; background-color:brown; border: none; margin-left: 15px';
            btnSubmit.onclick = function() {
                window.top.myExtension.Submit('', bdNo, type);
            };
            return btnSubmit;
        }
        
        //附加点击事件
        function addClickEvent(obj, callback) {
            if ('undefined' != typeof obj.attachEvent) {
                obj.attachEvent('onclick', callback);
            }
            else if ('undefined' != typeof obj.addEventListener) {
                obj.addEventListener('click', callback, false);
            }
        }
    }()
");


            // In the injected script, addSubmitBtn returns if any bxtxbtn already exists in the
            // result frame. Otherwise, from row 1 on, the text of cells[1] chooses the buttons
            // placed in cells[0]. Text containing 1359 gets 商业 (type 0) and 交强 (type 1); 0802
            // gives type 0, 0801 gives type 1, and anything else gives none. createBtn keeps each
            // row's number and type in its click closure.
            if (subdoc.getElementById("bxzsjs") == null) {
                ((IHTMLDOMNode)subdoc.body).appendChild((IHTMLDOMNode)element);
            }



        }



        /*
        *   在 北部湾 网站的 投保单查询 的结果集的每一行上都附加一个 [提交] 按钮
        */
        private static void AddButtonForBBW(HTMLDocument doc) {

            // Only pages whose URL contains this host string are handled.
            if (!doc.url.Contains("10.0.1.28"))
                return;


            //重写'投保与保单查询'页面
            RewritePageBBW(doc);
            //打印
            printForBBW(doc);


            //如果页面布局有frames, 说明是查询列表的布局
            if (doc.frames.length < 5)
                return;

            // RewritePageBBW and printForBBW above run on the top document for every page that
            // passes the URL check, before the frame checks. This is the fourth frame (index 3),
            // with at least five frames required.
            object index = 3;
            IHTMLWindow2 win = doc.frames.item(ref index) as IHTMLWindow2;
            if (win == null)
                return;

            HTMLDocument subdoc = win.document as HTMLDocument;     //右下角的iframe
            // The frame is selected by its exact title, 保单查询.
            if (!subdoc.title.Equals("保单查询"))
                return;


            /*******添加script标签到页面***********************************/

            //在 <body> 里面 添加一个js标签
            IHTMLElement element = subdoc.createElement("script");
            // This marker id is checked before appendChild below.
            element.setAttribute("id", "bxzsjs");
            // btnOnClick1 passes cell 1 as Submit's first argument and cell 2 as its second, with
            // type 1 when cell 10 contains 交 and 0 otherwise. addBtn stops if a bxzsbtn exists,
            // skips header row 0, and appends to cells[2]. someBtnClick is called before its
            // declaration, which works because JavaScript hoists function declarations. It
            // installs wrappers that run the page's loader, then addBtn, then re-register
            // themselves.
            element.setAttribute("type", "text/javascript");


            //添加对 **投保单查询** 结果集的td添加按钮
            element.setAttribute("text", @"
function btnOnClick1(ob) {
    var tr = ob.parentElement.parentElement;
    var tds = tr.children;
    var bdNo = tds[1].innerText;
    var tbdNo = tds[2].innerText;
    var insType = (tds[10].innerText.indexOf('交') > -1) ? '1' : '0';
    window.top.myExtension.Submit(bdNo, tbdNo, insType);
}
function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var table = document.getElementById('dw_body_table_policy.app_auditing_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l < 1) {
        return;
    }
    for (var i = 1; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[2]
        td.style.textAlign = 'left';
        td.insertAdjacentHTML('beforeEnd', '<input id=\'bxzsbtn\' type=\'button\' value=\'提交\' title=\'出单工作台\' onclick=\'btnOnClick1(this);\' style=\'height:16px; margin-left:10px; color:white; background-color:brown; border: none;\' />');
    }
}

someBtnClick();
//因为这几个按钮点击时, 所绑定的事件会被取消, 所以每点击一次就重新注册事件(软通系统)
function someBtnClick() {
    var btnSearch_bbw = document.getElementById('btnQuery_policy.app_auditing_DW');        //搜索按钮
    var btnFirstPage_bbw = document.getElementById('btnFirstPage_policy.app_auditing_DW'); //首页
    var btnPrePage_bbw = document.getElementById('btnPrePage_policy.app_auditing_DW');     //上一页
    var btnNextPage_bbw = document.getElementById('btnNextPage_policy.app_auditing_DW');   //下一页
    var btnLastPage_bbw = document.getElementById('btnLastPage_policy.app_auditing_DW');   //末页
    btnSearch_bbw.onclick = btnSearch_click;
    btnFirstPage_bbw.onclick = btnFirstPage_click;
    btnPrePage_bbw.onclick = btnPrePage_click;
    btnNextPage_bbw.onclick = btnNextPage_click;
    btnLastPage_bbw.onclick = btnLastPage_click;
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

");

            // An existing marker means an earlier call already injected the script, and this new
            // element is dropped.
            if (subdoc.getElementById("bxzsjs") == null) {
                ((IHTMLDOMNode)subdoc.body).appendChild((IHTMLDOMNode)element);
            }
            // printForBBW_01 runs on the query frame on every call that gets this far, whether or
            // not the script was just appended.
            printForBBW_01(subdoc);

        }
    }
}
