/*
 * Adds submit buttons to the result tables of several web pages, each shown inside an MSHTML
 * document, so that clicking a row's button passes that row's numbers and a type flag to
 * window.top.myExtension.Submit. Each AddButtonFor method goes from the top HTMLDocument to a
 * fixed frame, by index or by frame id, and checks a title, a URL fragment or an element id to
 * confirm it has the expected page. It then fills a script element with JavaScript and appends it
 * to that frame's body, which runs the script in the page. Most of the scripts look for the ids
 * bxzsjs, bxzsbtn or bxzsshowbtn before adding anything, so repeated calls on the same page add
 * nothing more. The TPY path also runs a print-dialog hook through execScript when the
 * customization setting allows it.
 */
using HtmlAgilityPack;
using mshtml;
using Newtonsoft.Json;
using System;
using System.Linq;



namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        /// <summary>
        /// Calls printForHH on the top document, then goes on only if frame index 3 exists, has the
        /// expected title and holds the policy table. The injected script is appended once, keyed
        /// on the id bxzsjs, and printForHH_01 then runs on that frame's document whether or not
        /// anything was appended.
        /// </summary>
        private static void AddButtonForHH(HTMLDocument doc)
        {
            printForHH(doc);
            // Frame indexes are zero-based, so reading index 3 needs at least four frames.
            if (doc.frames.length < 4)
                return;
            // FramesCollection.item takes its index by ref as an object, which is why the int is
            // boxed in a local.
            object index1 = 3;
            IHTMLWindow2 win = doc.frames.item(ref index1) as IHTMLWindow2;
            if (win == null) { return; }
            HTMLDocument doc2 = win.document as HTMLDocument;
            // The title match is the only check that the frame holds the submitted-query page, not
            // some other page in the same slot.
            if (!doc2.title.Equals("已提交查询"))
                return;
            // addBtn looks this table up by the same id, so returning here keeps the script off
            // pages where it would find no table.
            IHTMLElement ele = doc2.getElementById("dw_body_table_policy.ply_auditing_state_print_DW");
            if (ele == null) { return; }
            IHTMLElement newEle = doc2.createElement("script");
            newEle.setAttribute("id", "bxzsjs");
            newEle.setAttribute("type", @"text/javascript");
            // btnOnClick climbs from the button to its row and sends columns 5 and 6; insType is
            // '0' when column 2 contains the given character, otherwise '1'. addBtn skips row 0
            // and any row whose column 6 is empty, and does nothing for tables with fewer than two
            // rows. The last line binds the search and paging handlers once; each handler calls
            // the page's own load function, then addBtn and someBtnClick.
            string strScript = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[5].innerText;
    var bdNo = tds[6].innerText;
    var type = tds[2].innerText;
    //var ysNo = tds[13].innerText;
    var insType = (type.indexOf('商') > -1) ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var table = document.getElementById('dw_body_table_policy.ply_auditing_state_print_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[6]
        td.style.textAlign = 'right';
        td.style.width='220px';
        if(i != 0 && td.innerText.length > 0) {
            td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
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
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadFirstPage','EAPForm','policy.ply_auditing_state_print_DW');
    addBtn();
    someBtnClick();
}
function btnPrePage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadPreviousPage','EAPForm','policy.ply_auditing_state_print_DW'); 
    addBtn();
    someBtnClick();
}
function btnNextPage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadNextPage','EAPForm','policy.ply_auditing_state_print_DW');
    addBtn();
    someBtnClick();
}
function btnLastPage_click() {
    dwManager.activeDWName='policy.ply_auditing_state_print_DW';dsSessionMgrNew('loadLastPage','EAPForm','policy.ply_auditing_state_print_DW'); 
    addBtn();
    someBtnClick();
}
someBtnClick();
";

            // Setting the text attribute only fills the script body; the script runs once the
            // element is appended to the body below.
            newEle.setAttribute("text", strScript);
            if (doc2.getElementById("bxzsjs") == null)
            {
                ((IHTMLDOMNode)doc2.body).appendChild((IHTMLDOMNode)newEle);
            }
            printForHH_01(doc2);

        }

        /// <summary>
        /// Goes two frame levels down, frame 1 of the top document and then frame 1 of that frame,
        /// and injects the script only when the inner page has the expected title. printForCAZE
        /// runs only after the top-level frame check passes.
        /// </summary>
        private static void AddButtonForCA(HTMLDocument doc)
        {
            if (doc.frames.length < 2)
                return;
            // Runs before the deeper checks, so it still runs when the inner frames turn out to be
            // the wrong page.
            printForCAZE(doc);
            object index1 = 1;
            object index2 = 1;
            IHTMLWindow2 win1 = doc.frames.item(ref index1) as IHTMLWindow2;
            HTMLDocument doc2 = win1.document as HTMLDocument;
            // Only inner index 1 is read, but at least three inner frames are required before
            // going on.
            if (doc2.frames.length < 3)
                return;
            IHTMLWindow2 win2 = doc2.frames.item(ref index2) as IHTMLWindow2;
            if (!win2.document.title.Equals("保单查询结果展示页面"))
                return;
            HTMLDocument doc3 = win2.document as HTMLDocument;
            if (doc3 == null) { return; }
            IHTMLElement newele = doc3.createElement("script");
            newele.setAttribute("type", @"text/javascript");
            // btnOnClick sends an empty first number and column 0 as the second; insType is '1'
            // when characters 1 to 4 of that number equal the fixed code, otherwise '0'. addBtn
            // uses the first child of the first form named endorseApplyForm as the table and skips
            // the header row and empty cells. The closing check on bxzsbtn stops a second round of
            // buttons when the script is appended again.
            string str = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].innerText;
    var insType = (bdNo.substr(1, 4) == '0507') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var form = document.getElementsByName('endorseApplyForm').item(0);
    var table = form.firstChild;
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[0]
        td.style.textAlign = 'right';
        td.style.width='180px';
        if(i != 0 && td.innerText.length > 0) {
            td.insertAdjacentHTML('afterBegin', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
if (document.getElementById('bxzsbtn') == null) {
    addBtn();
}
";
            // No bxzsjs guard is used here; repeats are held off only by the bxzsbtn check inside
            // the script.
            newele.setAttribute("text", str);
            ((IHTMLDOMNode)doc3.body).appendChild((IHTMLDOMNode)newele);
        }

        /// <summary>
        /// Finds the frame whose element id is fraInterface and, on the list page with the expected
        /// title, inserts the row buttons from C#. The appended script supplies only btnOnClick.
        /// </summary>
        private static void AddButtonForZC(HTMLDocument doc)
        {
            object index1 = 0;
            // Frame elements come in document order, and the position counted in i is then used as
            // the index into doc.frames.
            IHTMLElementCollection frames = doc.all.tags("frame") as IHTMLElementCollection;
            int i = 0;
            foreach (IHTMLElement ele in frames)
            {
                if (ele.id == "fraInterface")
                {
                    index1 = i;
                    break;
                }
                i++;
            }
            if ((int)index1 != 0)
            {
                IHTMLWindow2 win1 = doc.frames.item(ref index1) as IHTMLWindow2;
                HTMLDocument doc1 = win1.document as HTMLDocument;
                // Only the button insertion depends on this title; the script below is appended
                // whenever the frame was found.
                if (doc1.title == "投保单显示列表")
                {
                    IHTMLElementCollection tbs = doc1.all.tags("table") as IHTMLElementCollection;
                    IHTMLTable table = tbs.item(0) as IHTMLTable;
                    IHTMLElementCollection trs = table.rows;
                    int index = 0;
                    // Row 0 and the last row are skipped; for a table of 5 rows, rows 1, 2 and 3
                    // get a button.
                    foreach (IHTMLElement tr in trs)
                    {
                        if (index == 0 || index == trs.length - 1)
                        {
                            index++;
                            continue;
                        }

                        IHTMLElementCollection tds = tr.children as IHTMLElementCollection;
                        // The button goes at the start of the second cell, but btnOnClick reads
                        // the number from the row's first cell, since it climbs to the row and
                        // indexes its children.
                        IHTMLElement td1 = tds.item(1) as IHTMLElement;
                        td1.setAttribute("align", "left");
                        td1.insertAdjacentHTML("afterBegin", "<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />");
                        index++;
                    }
                }
                IHTMLElement newele = doc1.createElement("script");
                newele.setAttribute("type", @"text/javascript");
                // substring(1, 5) takes characters 1 to 4; insType is '1' when they equal the
                // fixed code, otherwise '0'.
                newele.setAttribute("text", @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].innerText;
    var insType = (bdNo.substring(1, 5) == '0107') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
");
                ((IHTMLDOMNode)doc1.body).appendChild((IHTMLDOMNode)newele);
            }
        }

        /// <summary>
        /// Works on frame 0 when its URL contains policy_query. The script waits 1000 ms, then adds
        /// a show button to the page, and clicking that button adds the row buttons.
        /// </summary>
        private static void AddButtonForXZC(HTMLDocument doc)
        {
            if (doc.frames.length < 1)
                return;
            FramesCollection frames = doc.frames;
            object inx = 0;
            IHTMLWindow2 win2 = frames.item(ref inx) as IHTMLWindow2;
            // A plain substring test on the URL, so any frame-0 URL that contains policy_query
            // passes.
            if (!win2.document.url.Contains("policy_query"))
                return;
            HTMLDocument doc2 = win2.document as HTMLDocument;
            if (doc2 == null) { return; }
            IHTMLElement newEle = doc2.createElement("script");

            // Functions declared inside the timeout callback are local to it, so btnOnClick and
            // addBtn are assigned to window, which lets the inline onclick attributes find them.
            // addBtn returns once a bxzsbtn exists, and otherwise appends a button to cell 1 of
            // every row of the second table under the app element whose cell has text. The second
            // onclick argument is ignored; insType is '0' when characters 1 to 4 equal the fixed
            // code, otherwise '1'.
            String strScript = @"
window.setTimeout(function () {
    window.btnOnClick = function btnOnClick(obj) {
        var tr = obj.parentElement.parentElement;
        var tds = tr.children;
        var tbdNo = '';
        var bdNo = tds[0].innerText;
        var insType = (bdNo.substr(1, 4) == '0103') ? '0' : '1';
        window.top.myExtension.Submit(tbdNo, bdNo, insType);
    }
    function addBtn() {
        var bxzsbtnTest=document.getElementById('bxzsbtn');
        if(bxzsbtnTest){
            return;
        }
        var bxtxtable = document.getElementById('app').getElementsByTagName('table')[1];
        var trs = bxtxtable.rows;
        if (bxtxtable) {
            var l = trs.length;
            if (l < 1) {
                return;
            }
            for (var i = 0; i < l; i++) {
                var tr = trs[i];
                var td = tr.cells[1]
                //td.style.textAlign = 'right';
                //td.style.width = '180px';
                if (td.innerText.length > 0) {
                    td.insertAdjacentHTML('beforeEnd', ' <input id = \'bxzsbtn\' type = \'button\' value = \'提交\' title = \'出单工作台\' onclick = \'btnOnClick(this,0);\' style = \'height:13px; margin-left:10px; color:white; background-color:brown; border: none;\' /> ');
                }
            }
        } 
    
    }
    //window.btnOnClick = btnOnClick;  
    window.addBtn = addBtn;
    var btnapp = document.getElementById('app');
    var btn=btnapp.getElementsByTagName('h5')[1];
    var btn_ = document.getElementById('bxzsshowbtn');
    if (btn && !btn_)
        btn.insertAdjacentHTML('beforeEnd', '<input id=\'bxzsshowbtn\' type=\'button\' value=\'显示提交\' onclick=\'addBtn();\' style=\'height:30px; margin-left:50px; color:white; background-color:brown; border: none;\' />');
},1000);
";
            // No id is set on this script element, so each call appends a further copy;
            // bxzsshowbtn and bxzsbtn stop the buttons from repeating.
            newEle.setAttribute("type", @"text/javascript");
            newEle.setAttribute("text", strScript);
            ((IHTMLDOMNode)doc2.body).appendChild((IHTMLDOMNode)newEle);
        }

        /// <summary>
        /// Goes to frame 1 and then to its frame 1, and needs the expected title. Pages whose
        /// unencoded URL contains queryType=proposalPrint are left alone.
        /// </summary>
        private static void AddButtonForMA(HTMLDocument doc)
        {
            if (doc.frames.length < 2)
                return;
            FramesCollection frames = doc.frames;
            object inx = 1;
            IHTMLWindow2 win2 = frames.item(ref inx) as IHTMLWindow2;
            HTMLDocument doc2 = win2.document as HTMLDocument;
            if (doc2.frames.length < 2)
                return;
            FramesCollection frames2 = doc2.frames;
            inx = 1;
            IHTMLWindow2 win3 = frames2.item(ref inx) as IHTMLWindow2;
            // Checked on win3.document before the cast, so the title test runs even if the cast
            // below would give null.
            if (!win3.document.title.Equals("暂存单查询结果展示页面"))
                return;
            HTMLDocument doc3 = win3.document as HTMLDocument;
            if (doc3 == null) { return; }
            if (doc3.URLUnencoded.Contains("queryType=proposalPrint"))
                return;
            IHTMLElement newEle = doc3.createElement("script");
            newEle.setAttribute("type", @"text/javascript");
            newEle.setAttribute("id", "bxzsjs");
            // The button's cell text is split on newlines into at most two numbers. With i of -1
            // the whole text is sent, and insType is '1' when characters 12 to 15 equal '0806'.
            // With i of 1 or 0, i itself is the insType: a single line is sent only if it carries
            // that mode's code ('0806' for 1, '0812' for 0), and of two lines the first is sent if
            // it matches, otherwise the second. Empty text shows an alert instead.
            string strScript = @"
function btnOnClick(obj, i) {
    var td = obj.parentElement;
    str = td.innerText;
    if(!str){
      alert('您选择的条目未生成保单号！暂无法上传！');
      return;
    }
    var bdno=str.split('\n');

    var insType;
    if (i == -1) {
           
        if (str.substr(12, 4) == '0806') {
             insType = '1';
        }
        else {
             insType = '0';
        }

        window.top.myExtension.Submit('', str, insType);
    }
    else if (i == 1) {
        
          if(bdno.length>0){
                if(bdno.length==1){
                    if(bdno[0].substr(12, 4) == '0806'){
                        
                        window.top.myExtension.Submit('', bdno[0], i);
                    }
                }else if(bdno.length==2){
                    if(bdno[0].substr(12, 4) == '0806'){
                       
                        window.top.myExtension.Submit('', bdno[0], i);
                    }else{
                        window.top.myExtension.Submit('', bdno[1], i);  
                    }
                
                }
           }
        
    }
    else if (i == 0) {

           if(bdno.length>0){
                if(bdno.length==1){
                    if(bdno[0].substr(12, 4) == '0812'){
                        
                        window.top.myExtension.Submit('', bdno[0], i);
                    }
                }else if(bdno.length==2){
                    if(bdno[0].substr(12, 4) == '0812'){
                       
                        window.top.myExtension.Submit('', bdno[0], i);
                    }else{
                        window.top.myExtension.Submit('', bdno[1], i);  
                    }
                
                }
           }
    }
}
function addBtn() {
    var form = document.getElementById('queryQuotePrice');
    var table = form.nextSibling;
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[4]
        //td.style.textAlign = 'right';
        //td.style.width='180px';
    
        if(i != 0) { 
              if(td.innerText.length > 30){
                    var bd=td.innerText;
                    var arry=bd.split('\n');
                   // alert(arry[0].substr(12, 4)+'+'+arry[1].substr(12, 4))
                   if(arry[0].substr(12, 4) == '0812'){//商业
                            td.children[0].insertAdjacentHTML('beforeBegin', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:13px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
                        }else{
                            td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:13px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
                        }
                    if(arry[0].substr(12, 4) == '0806'){
                        td.children[0].insertAdjacentHTML('beforeBegin', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:13px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
                    }else{
                        td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:13px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
                    }
                 
               
                }
               else {
                td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,-1);' style='height:15px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
           
        }
    }
}
if (document.getElementById('bxzsbtn') == null) {
    addBtn();
}
";
            // The bxzsjs id on this script is never checked before appending; the bxzsbtn test
            // inside the script is what holds off duplicate buttons.
            newEle.setAttribute("text", strScript);
            ((IHTMLDOMNode)doc3.body).appendChild((IHTMLDOMNode)newEle);
        }

        /// <summary>
        /// Same frame search and list-page handling as AddButtonForZC, except that buttons go in
        /// cell 0 and are inserted only when no bxzsbtn exists yet.
        /// </summary>
        private static void AddButtonForYD(HTMLDocument doc)
        {
            object index1 = 0;
            IHTMLElementCollection frames = doc.all.tags("frame") as IHTMLElementCollection;
            int i = 0;
            foreach (IHTMLElement ele in frames)
            {
                if (ele.id == "fraInterface")
                {
                    index1 = i;
                    break;
                }
                i++;
            }
            if ((int)index1 != 0)
            {
                IHTMLWindow2 win1 = doc.frames.item(ref index1) as IHTMLWindow2;
                HTMLDocument doc1 = win1.document as HTMLDocument;
                // Unlike AddButtonForZC, this guard stops a second pass over the table; the
                // btnOnClick script is still appended on every call once the frame is found.
                if (doc1.title == "投保单显示列表" && doc1.getElementById("bxzsbtn") == null)
                {
                    IHTMLElementCollection tbs = doc1.all.tags("table") as IHTMLElementCollection;
                    IHTMLTable table = tbs.item(0) as IHTMLTable;
                    IHTMLElementCollection trs = table.rows;
                    int index = 0;
                    foreach (IHTMLElement tr in trs)
                    {
                        if (index == 0 || index == trs.length - 1)
                        {
                            index++;
                            continue;
                        }

                        IHTMLElementCollection tds = tr.children as IHTMLElementCollection;
                        // Button and number share cell 0, so the cell text btnOnClick reads also
                        // includes any text of the button inserted at its start.
                        IHTMLElement td1 = tds.item(0) as IHTMLElement;
                        td1.setAttribute("align", "left");
                        td1.insertAdjacentHTML("afterBegin", "<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />");
                        index++;
                    }
                }
                IHTMLElement newele = doc1.createElement("script");
                newele.setAttribute("type", @"text/javascript");
                // Here the code is taken from characters 5 to 8 of the number rather than 1 to 4;
                // a match gives insType '1'.
                newele.setAttribute("text", @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].innerText;
    var insType = (bdNo.substr(5, 4) == '0507') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
");
                ((IHTMLDOMNode)doc1.body).appendChild((IHTMLDOMNode)newele);


            }
        }

        /// <summary>
        /// Acts only on pages whose URL contains one of two fixed hosts, in frame 0, when that
        /// frame has an element with id query. The script puts a show button before that element,
        /// and clicking it adds the row buttons.
        /// </summary>
        public static void AddButtonForTPY_Old(HTMLDocument doc)
        {
            if (!doc.url.Contains("10.190.48.28")
                && !doc.url.Contains("116.228.143.164"))
                return;
            if (doc.frames.length < 1)
                return;
            FramesCollection frames = doc.frames;
            object inx = 0;
            IHTMLWindow2 win2 = frames.item(ref inx) as IHTMLWindow2;
            HTMLDocument doc2 = win2.document as HTMLDocument;
            if (doc2 == null) { return; }
            // The query element is where the show button is placed, so without it the script would
            // have nothing to attach to.
            IHTMLElement ele = doc2.getElementById("query");
            if (ele == null) { return; }

            IHTMLElement newEle = doc2.createElement("script");
            newEle.setAttribute("type", "text/javascript");
            newEle.setAttribute("id", "bxzsjs");
            // addBtn needs the first row of the queryForm$CT table to have at least 15 cells, and
            // puts a button into the first child of cell 3 of each row whose cell 3 contains the
            // status text. That nesting is why btnOnClick climbs three parents to reach the row.
            // It sends columns 1 and 2, with insType '1' when column 11 contains the given
            // character, otherwise '0'.
            string strScript = @"

function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement.parentElement;
    var tds = tr.cells;
    var tbdNo = tds[1].innerText;
    var bdNo = tds[2].innerText;
    var insType = (tds[11].innerText.indexOf('交') > -1) ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}

function addBtn() {
    var table = document.getElementById('queryForm$CT');
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    var trs = table.rows;
    var l = trs.length;
    if (l < 1) {
        return;
    }
    if (trs[0].cells.length < 15) {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[3]
        td.style.textAlign = 'left';
        //td.style.width='180px';
        if (td.innerText.indexOf('生效')>-1) {
            td.firstChild.insertAdjacentHTML('afterBegin', ""<input id='bxzsbtn' type='button' value='提交' onclick='btnOnClick(this);' style='height:25px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
var btn = document.getElementById('query');
var btn_ = document.getElementById('bxzsshowbtn');
if(btn && !btn_)
    btn.insertAdjacentHTML('beforeBegin', ""<input id='bxzsshowbtn' type='button' value='显示提交' onclick='addBtn();' style='height:30px; margin-right:100px; color:white; background-color:brown; border: none' />"");
";

            newEle.setAttribute("text", strScript);
            if (doc2.getElementById("bxzsjs") == null)
            {
                ((IHTMLDOMNode)doc2.body).appendChild((IHTMLDOMNode)newEle);
            }
        }

        /// <summary>
        /// Runs GetDataXTPY on every document passed in, before any URL check, then adds buttons
        /// only on pages from the matching host that contain resultTable. After the script is
        /// added, printJSForTPY adds the print hook.
        /// </summary>
        public static void AddButtonForTPY(HTMLDocument doc)
        {
            Company.GetData_SavePrice.GetDataXTPY(doc);
            if (!doc.url.Contains("issue.cpic.com.cn"))
                return;
            IHTMLElement ele = doc.getElementById("resultTable");
            if (ele == null) { return; }

            IHTMLElement newEle = doc.createElement("script");
            newEle.setAttribute("type", "text/javascript");
            newEle.setAttribute("id", "bxzsjs");
            // table is looked up once, when the script first runs. btnOnClick looks for a header
            // cell whose text equals the given label; if it is found at an index above 0, that
            // column decides insType, otherwise column 8 does. For example, a label at column 16
            // gives insType '1' when the row's cell 16 has text. addBtn needs at least two rows
            // with at least 15 header cells, and marks cell 3 of rows whose cell 4 exactly equals
            // the status text.
            string strScript = @"
var table = document.getElementById('resultTable');
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var a=table.rows[0].cells;
    var flag=-1;
    for(var j=0;j<a.length;j++){
        if(a[j].innerText=='车船税'){
            flag=j;
             break;
        }      
    }
    var tds = tr.cells;
    var tbdNo = tds[1].innerText;
    var bdNo = tds[3].innerText;
    //车船税是否有值
    var insType;
    if(flag>0){
        insType = (tds[flag].innerText.length > 0) ? '1' : '0';
    }else{
         insType = (tds[8].innerText.length > 0) ? '1' : '0';
    }
   
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}

function addBtn() {
    if (document.getElementById('bxzsbtn') != null) {
        return;
    }
    var trs = table.rows;
    var l = trs.length;
    if (l < 2) {
        return;
    }
    if (trs[0].cells.length < 15) {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[3];
        var td4=tr.cells[4];
        td.style.textAlign = 'left';
        //td.style.width='180px';
        if (i != 0 && td4.innerText=='生效') {
            td.insertAdjacentHTML('afterBegin', ""<input id='bxzsbtn' type='button' value='提交' onclick='btnOnClick(this);' style='height:25px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
table.insertAdjacentHTML('beforeBegin', ""<input type='button' value='显示提交' onclick='addBtn();' style='height:30px; margin:2px; color:white; background-color:brown;' />"");
";

            newEle.setAttribute("text", strScript);
            // The show button carries no id, so only this guard stops a second one from being
            // inserted before the table.
            if (doc.getElementById("bxzsjs") == null)
            {
                ((IHTMLDOMNode)doc.body).appendChild((IHTMLDOMNode)newEle);
            }

            //因为保单的打印JS最后一次才加载，所以将打印JS加载进来
            printJSForTPY(doc);

        }


        /// <summary>
        /// Does nothing unless AllowPrintJS is set. Otherwise it runs a script at once in the page
        /// window that takes over the confirm link of the print dialog and reports the checked row
        /// together with its print number.
        /// </summary>
        private static void printJSForTPY(HTMLDocument doc)
        {
            if (!MyApplication.CustomizeInfo.AllowPrintJS) { return; }

            // execScript runs the text in this window's scope, so the script sees the page's own
            // elements directly.
            IHTMLWindow2 Window = doc.parentWindow;
            //填写js代码
            string js = @"
!function () {
    var div = document.getElementById('printDialog');
    var myA = null;
    var myAs = document.getElementsByTagName('a');
    for (var i = 0; i < myAs.length; i++) {
        if (myAs[i].className == 'o-c-btn confirm') {
            myA = myAs[i]; break;
        }
    }
    myA.onclick = function () {
        var val = document.getElementById('billType').value;
        if (val != '03' && val != '02') {
            return;
        }
        var printNo = document.getElementById('slipYearSeq').value;//单证流水号（打印号）
        if (!printNo || printNo.length != 14) {
            return;
        }
        var CheckDiv = document.getElementById('resultTable');
        var inputs = CheckDiv.getElementsByTagName('input');
        for (var i = 0; i < inputs.length; i++) {
            if (inputs[i].checked == true) {
                var ctrs = inputs[i].parentElement;
                while (ctrs.tagName != 'TR') { ctrs = ctrs.parentElement; }
                var ctds = ctrs.cells;
                var ctbdNo = ctds[1].innerText;
                var cbdNo = ctds[3].innerText;
                var cinsType = (ctds[15].innerText.indexOf('交')>-1) ? '1' : '0';
                window.top.myExtension.Submit2(ctbdNo, cbdNo, cinsType, printNo);
                break;
            }
        }
    }
}();
";
            // The language name passed is "JScript", the script engine this window uses to run the
            // text.
            Window.execScript(js, "JScript");
        }
    }
}
