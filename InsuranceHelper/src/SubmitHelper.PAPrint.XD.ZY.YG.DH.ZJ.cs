/*
 * Adds extra behaviour to insurer web pages hosted in an MSHTML browser control by pushing
 * JavaScript into specific frames. Each AddButtonFor method checks the top document, picks a frame
 * by a fixed index and confirms that frame's title. It then appends a script element that puts a
 * 提交 button on the data rows of a result table, and each button passes row values to
 * window.top.myExtension.Submit. The print helpers run only when
 * MyApplication.CustomizeInfo.AllowPrintJS is on; they replace a print button's onclick so that
 * the business number, a type flag and the print serial number go to
 * window.top.myExtension.Submit2. Four of the AddButtonFor methods call a print helper before they
 * look for the list frame. No state is kept on the C# side; several injected scripts return early
 * when an element with id bxzsbtn already exists, and that is what stops a repeat call from adding
 * a second set of buttons.
 */
using mshtml;
using System;
using System.Windows.Forms;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        /// <summary>
        /// 代码注入
        /// </summary>
        /// <param name="doc"></param>
        private static void printJSForPA(HTMLDocument doc)
        {

            // The switch is read on every call, so turning it off stops new injections but leaves
            // handlers already set on a loaded page in place.
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }
            // The script runs in the window that owns doc. Inside it, window.frames[0] holds the
            // print button, while the row table is read from the top window's own document.
            IHTMLWindow2 win = (((doc as DispHTMLDocument).parentWindow) as IHTMLWindow2);
            // The handler replaces the button's onclick property, so a handler set through that
            // property no longer runs. A click sends data only when selDocumentType is not 0 and
            // printNo is filled. It scans rows 1 to length minus 3 of the third table; with 6
            // rows, that means rows 1 to 3. The first row whose leading checkbox is checked
            // supplies cell 2 as the business number, and '1' or '0' depending on whether cell 3
            // contains 交. The loop then stops.
            win.execScript(
                @"
!function () {
    if (window.frames.length == 0) {
        return;
    }
    var doc = window.frames[0].document;
    var btn = null;
    var btns = doc.getElementsByTagName('button');
    for (var i = 0; i < btns.length; i++) {
        if (btns[i].innerText == '打印') {
            btn = btns[i];
            break;
        }
    }
    if(!btn){
        return;
     }

    btn.onclick = function () {
        var select = doc.getElementById('selDocumentType').value;
        var printno = doc.getElementById('printNo').value;
        if (select == 0 || !printno) {
            return;
        }
        var Tables = document.getElementsByTagName('table');
        var trs = Tables[2].rows;  
        for (var i = 1; i < trs.length-2; i++) {
            var input=trs[i].children[0].children[0];
            if (input.checked == true) {
                var tds = trs[i].cells;
                var ctbdNo = '';
                var cbdNo = tds[2].innerText;
                var cinsType = (tds[3].innerText.indexOf('交') > -1) ? '1' : '0';
                var printNo=doc.getElementById('printNo').value;//印刷号
                window.top.myExtension.Submit2(ctbdNo, cbdNo, cinsType, printNo);
                break;
            }
        }
       
    }
}();
",
            "JScript");
        }
        /// <summary>
        /// 信达
        /// </summary>
        public static void AddButtonForXD(HTMLDocument doc)
        {
            // Everything below, including the print hook, depends on an exact match of the top
            // document's title; any other page returns at once.
            if (!(doc.title).Equals("核心业务处理系统"))
            {
                return;
            }

            // printForXD runs before the list checks, so a print page in frame 4 is handled even
            // when the list page is not shown. It applies its own frame-count test of 8.
            printForXD(doc);
            // Pages with fewer than 7 frames are skipped, even though frame 4 might exist.
            if (doc.frames.length < 7)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(4) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            HTMLDocument contentDoc = win.document as HTMLDocument;
            if (contentDoc == null || !contentDoc.title.Equals("投保单显示列表"))
            {
                return;
            }
            // addBtn reads RefList's rows directly, so nothing is injected when the table is
            // absent.
            IHTMLElement resultTable = contentDoc.getElementById("RefList");
            if (resultTable == null)
            {
                return;
            }
            // The element is created in the frame's own document, so btnOnClick is defined where
            // the new buttons' onclick attributes look it up.
            IHTMLElement script = contentDoc.createElement("script");

            script.setAttribute("id", "bxzsjs");
            script.setAttribute("type", "text/javascript");
            // btnOnClick takes the business number from the link just before the button and a
            // second number from the previous cell. When that cell has more than one child, type 1
            // takes child 2 if its characters 9 to 12 are 0507, and child 0 otherwise. Type 0
            // takes child 0 if its characters 9 to 12 are 0518, and child 2 otherwise. With one
            // child, it takes child 0. addBtn puts a button after every non-empty link in cell 1
            // of rows 1 to length minus 2, typed 1 when that link's characters 9 to 12 are 0507
            // and 0 otherwise.
            script.setAttribute("text",
            @"
function btnOnClick(obj, type) {
        var tbd=null;
        var a = obj.previousSibling;  //上一个节点
        var s= obj.parentElement.previousSibling;
        var bdNo = a.innerText;
        var fist_s=s.firstChild.innerHTML;
        if(s.children.length>1){
            var last_s=s.children[2].innerHTML;
            if(type==1){
                if(last_s.substr(9,4) == '0507'){
                    tbd=last_s;
                }
                else
                {
                    tbd=fist_s;
                }
            }
            if(type==0){
                if(fist_s.substr(9,4) == '0518'){
                    tbd=fist_s;
                }
                else
                {
                    tbd=last_s;
                }
            }
            window.top.myExtension.Submit(tbd, bdNo, type +'');
        }
        else
        {
            tbd=fist_s;
            window.top.myExtension.Submit(tbd, bdNo, type +'');
        }
        
    }
function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var table = document.getElementById('RefList');
    var trs = table.rows;
    var l = trs.length;
    if (l < 3) {
        return;
    }
    for (var i = 1; i < l - 1; i++) {
        var tr = trs[i];
        var td = tr.cells[1];
        var a = td.getElementsByTagName('a');

        for (var j = 0; j < a.length; j++) {
            if(a[j].innerText.length > 0) {
                if(a[j].innerText.substr(9,4) == '0507') {
                    a[j].insertAdjacentHTML('afterEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 1);' style='height:15px; margin-right:10px; color:red; background-color:transparent; border: none;' />"");
                }
                else {
                    a[j].insertAdjacentHTML('afterEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 0);' style='height:15px; margin-right:10px; color:red; background-color:transparent; border: none;' />"");
                }
            }
            
        }
    }
}
addBtn();

" +
            "" +
            "");

            (contentDoc.body as IHTMLDOMNode).appendChild(script as IHTMLDOMNode);

        }
        /// <summary>
        /// 信达打印注入
        /// </summary>
        /// <param name="doc"></param>
        public static void printForXD(HTMLDocument doc)
        {
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }
            // Eight frames are required here, one more than the list check needs, though both read
            // frame 4.
            if (doc.frames.length < 8)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(4) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            HTMLDocument contentDoc = win.document as HTMLDocument;
            // Only the print settings page in frame 4 gets the hook; the list page shares that
            // index and fails this test.
            if (!(contentDoc.title).Equals("打印设置页面"))
            {
                return;
            }
            // execScript is called on the frame's own window so that fm and PrintSubmit resolve in
            // the print page's scope.
            IHTMLWindow2 newWin = (((contentDoc as DispHTMLDocument).parentWindow) as IHTMLWindow2);
            // fm.buttonSubmit is treated as a single button when it has a value and as a
            // collection otherwise, in which case the first element is hooked. On click,
            // PrintSubmit runs first, so SerialNo is read as it stands after that call; an empty
            // value shows an alert and sends nothing. The type is '1' when LocTypeCode contains 商
            // and '0' otherwise.
            newWin.execScript(
            @"
!function () {
    var printbtn = fm.buttonSubmit;
    if(!printbtn.value){
        printBtn=printbtn[0];
    }
    else{
        printBtn=printbtn;
    }
    printBtn.onclick = function () {
        var tbdNo = '';
        var bdNo = fm.BizNo.value;
        var visaCode = fm.LocTypeCode.value;
        var insType = (visaCode.indexOf('商') > -1) ? '1' : '0';
        PrintSubmit();
        var printNo = fm.SerialNo.value;
        if(!printNo){
            alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
            return;
        }
        window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);     
    }
}();
",
            "JScript");
        }
        /// <summary>
        /// 众议
        /// </summary>
        public static void AddButtonForZY(HTMLDocument doc)
        {
            // This method has no title or URL check on the top document; only the count of at
            // least 9 frames and the list title in frame 6 select the page.
            if (doc.frames.length < 9)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(6) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            HTMLDocument contentDoc = win.document as HTMLDocument;
            if (contentDoc == null)
            {
                return;
            }
            if (!(contentDoc.title).Equals("投保单显示列表"))
            {
                return;
            }

            IHTMLElement resultTable = contentDoc.getElementById("maskDiv");

            IHTMLElement script = contentDoc.createElement("script");

            script.setAttribute("id", "bxzsjs");
            script.setAttribute("type", "text/javascript");
            // addBtn takes the first child of the first element named fm as the table and walks
            // rows 1 to length minus 2. A button goes at the end of cell 0 only when cell 9
            // contains 核保通过. It is typed 1 when characters 1 to 4 of cell 0 are 0507, and 0
            // otherwise. btnOnClick climbs two parents to the row and sends the first child's text
            // of cell 0 as the business number, with an empty first argument.
            script.setAttribute("text",
            @"
function btnOnClick(obj,type) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].firstChild.innerText;
    window.top.myExtension.Submit(tbdNo, bdNo, type +'');
}
function addBtn() {
    var table = document.getElementsByName('fm')[0].firstChild//getElementById('loadingMsg').nextSibling;
    var trs = table.rows;
    var l = trs.length;
    if (l < 3) {
        return;
    }
    for (var i = 1; i < l - 1; i++) {
        var tr = trs[i];
        var td2 = tr.cells[0];
        var td1 = tr.cells[9];
        var td3=tr.cells[10];
        td2.style.textAlign = 'left';
        if(td2.innerText.substr(1,4) == '0507'){
            if (td1.innerText.indexOf('核保通过') > -1) {
                td2.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
        }
        else{
            if (td1.innerText.indexOf('核保通过') > -1) {
                td2.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            }
        }
        
    }
}
addBtn();
");
            (contentDoc.body as IHTMLDOMNode).appendChild(script as IHTMLDOMNode);

        }
        /// <summary>
        /// 阳光
        /// </summary>
        public static void AddButtonForYG(HTMLDocument doc)
        {
            // Both helpers run before the host check and do their own frame and title or URL
            // tests, so they can act on pages this method otherwise ignores.
            printJSForYG(doc);
            openPostWindowJSForYG(doc);
            // Either host name lets the method continue; which one matched also decides the frame
            // index below.
            if (!doc.url.Contains("wwcd.sinosig.com") && !doc.url.Contains("cyb.sinosig.com"))
            {
                return;
            }

            if (doc.frames.length < 7)
            {
                return;
            }
            // Frame 5 holds the list page unless the host check just below moves the lookup to
            // frame 4.
            IHTMLWindow2 win = doc.frames.item(5) as IHTMLWindow2;
            if (doc.url.Contains("wwcd.sinosig.com"))
            {// old:/prpall/ 3level frame / new.old:/mdm/ one less, somehow ajax got directly loaded
                win = doc.frames.item(4) as IHTMLWindow2;
            }
            if (win == null)
            {
                return;
            }
            HTMLDocument contentDoc = win.document as HTMLDocument;
            if (contentDoc == null || !(contentDoc.title).Equals("投保单显示列表"))
            {
                return;
            }



            // addBtn reads ResultTable's rows directly, so it must exist before injecting.
            IHTMLElement resultTable = contentDoc.getElementById("ResultTable");
            if (resultTable == null)
            {
                return;
            }
            IHTMLElement script = contentDoc.createElement("script");

            script.setAttribute("id", "bxzsjs");
            script.setAttribute("type", "text/javascript");
            // addBtn stops when a bxzsbtn element already exists, when the table has fewer than 3
            // rows, or when header cell 0 is not 保单号. For rows 1 to length minus 2 (rows 1 to 3
            // out of 5), it appends a button to cell 0. The button is typed 1 when characters 5 to
            // 8 of the cell text are 0507, and 0 otherwise. btnOnClick sends the text of the node
            // just before the button as the business number.
            script.setAttribute("text",
            @"
function btnOnClick(obj, type) {
    var a = obj.previousSibling;  //上一个节点
    var bdNo = a.innerText;
    //var other = a.getAttribute('href')
    window.top.myExtension.Submit('', bdNo, type +'');
}
function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var table = document.getElementById('ResultTable');
    var trs = table.rows;
    var l = trs.length;
    if (l < 3) {
        return;
    }
    if (trs[0].cells[0].innerText != '保单号') {
        return;
    }
    for (var i = 1; i < l - 1; i++) {
        var tr = trs[i];
        var td = tr.cells[0];
//alert(td.innerHTML)
        if(td.innerText.substr(5, 4) == '0507') {
             td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 1);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
         }
         else {
             td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 0);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
         }
    }
}
addBtn();
" +
            "" +
            "");

            (contentDoc.body as IHTMLDOMNode).appendChild(script as IHTMLDOMNode);
        }
        /// <summary>
        /// Hooks the print button on the print settings page in frame 4, so that Submit2 receives
        /// the business number, type flag and serial number before the page prints.
        /// </summary>
        private static void printJSForYG(HTMLDocument doc)
        {
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }
            //这里的.frames是指doc中的frame节点
            if (doc.frames.length < 5)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(4) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            // A frame whose document is not HTML ends the method before its title is read.
            HTMLDocument contentDoc = win.document as HTMLDocument;
            if (contentDoc == null)
            {
                return;
            }

            if (!(contentDoc.title).Equals("打印设置页面"))
            {
                return;
            }

            IHTMLWindow2 newWin = (((contentDoc as DispHTMLDocument).parentWindow) as IHTMLWindow2);

            // When fm.buttonSubmit has more than one element, only the first is hooked; otherwise
            // the single button is. Both handlers set the type to '1' when characters 5 to 8 of
            // BizNo are 0507, and '0' otherwise. An empty serial number sends nothing and shows no
            // message, while a non-numeric one such as 12A4 raises an alert. Submit2 is called
            // before PrintSubmit('0'), so the page's print step runs only after a valid serial
            // number has been sent.
            newWin.execScript(
                @"
!function () {
    var printBtn = fm.buttonSubmit;//打印按钮位置
    if (printBtn.length > 1) {
        printBtn[0].onclick = function () {
            var bdNo = fm.BizNo.value;
            var tbdNo = '';
            var insType = (bdNo.substring(5, 9) == '0507') ? '1' : '0';
            var printNo = fm.SerialNo.value;
            if (printNo == '') {
                return;
            }
            if (isNaN(printNo)) {
                alert('您输入的印刷流水号格式有误！');
                return;
            }
            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
            PrintSubmit('0');
        }
    }
    else {
        printBtn.onclick = function () {
            var bdNo = fm.BizNo.value;
            var tbdNo = '';
            var insType = (bdNo.substring(5, 9) == '0507') ? '1' : '0';
            var printNo = fm.SerialNo.value;
            if (printNo == '') {
                return;
            }
            if (isNaN(printNo)) {
                alert('您输入的印刷流水号格式有误！');
                return;
            }
            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
            PrintSubmit('0');
        }
    }

}();
", "JScript");

        }
        /// <summary>
        /// 注入js实现代替form提交
        /// </summary>
        /// <param name="doc"></param>
        private static void openPostWindowJSForYG(HTMLDocument doc)
        {
            // Frame 4 is read only when the page has enough frames and it holds a document.
            if (doc.frames.length < 5)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(4) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            HTMLDocument contentDoc = win.document as HTMLDocument;
            if (contentDoc == null)
            {
                return;
            }

            string docurl = (contentDoc.url).ToString();

            // Only the proposal search route gets the replacement functions; other pages in frame
            // 4 are left alone.
            if (!contentDoc.url.Contains("router=proposalSearch"))
            {
                return;
            }

            // The script refers by name to $scope, $rootScope, $modal, $$user, $$cherry and
            // layerMsg, so they must be reachable from frame 4's window.
            IHTMLWindow2 newWin = (((contentDoc as DispHTMLDocument).parentWindow) as IHTMLWindow2);

            // uploadImage and openPostWindow are replaced on $scope. For the value andTheClouds,
            // uploadImage opens a modal whose child scope carries the proposal number. For any
            // other value, it calls UploadView; on success with data it posts data.requestXML to
            // data.servletURL, and on empty data or an error it shows a message. openPostWindow
            // builds a POST form that targets a new window and holds one hidden field named data,
            // appends the form to the body and submits it. The form stays in the page afterwards.
            newWin.execScript(
                @"
!function () {
  $scope.uploadImage = function (proposalNo, seeUploadImage) {
    if (seeUploadImage == 'andTheClouds') {
      // if(seeUploadImage){
      var scope = $rootScope.$new();
      scope.businessNo = {
        proposalNo: proposalNo,
        showupload: true
      };
      $modal.open({
        templateUrl: 'components/proposal/CombineInput/model/UIProposalSearch.showImage.model.tpl.html',
        controller: 'uploadCtrl',
        scope: scope
      });
      // }else{
      //     $scope.imageURL = 'http://10.8.198.38:7001/undwrt/materialInfo.do?BusinessNo=111111&UserCode=39010001&InternetPrpall=0';
      //     $http({
      //         method: 'POST',
      //         dataType: 'JSON',
      //         contentType: 'application/json; charset=UTF-8',
      //         url: $scope.imageURL
      //     });
      //
      // }
    } else {
      $scope.imgupLoadView = {
        'businessType': 'T',
        'businessNo': proposalNo,
        'operateType': seeUploadImage,
        'sessionvo': $$user.getUserSession()
      };
      $$cherry.$proposal.UploadView($scope.imgupLoadView, {
        success: function (data) {
          if (data) {
            console.log(data);
            $scope.openPostWindow(data.servletURL, data.requestXML);
          } else {
            layerMsg('前端提示：获取交互信息失败');
          }
        },
        error: function (e) {
          layerMsg('前端提示：系统异常');
        }
      });
    }
  };
  $scope.openPostWindow = function (url, xml) {
    var tempForm = document.createElement('form');
    tempForm.id = 'tempForm1';
    tempForm.method = 'post';
    tempForm.action = url;
    tempForm.target = '_blank'; //打开新页面
    var hideInput1 = document.createElement('input');
    hideInput1.type = 'hidden';
    hideInput1.name = 'data'; //后台要接受这个参数来取值
    hideInput1.value = xml; //后台实际取到的值
    tempForm.appendChild(hideInput1);
    if (document.all) {
      tempForm.attachEvent('onsubmit', function () { });//IE
    } else {
      var subObj = tempForm.addEventListener('submit', function () { }, false);//firefox
    }
    document.body.appendChild(tempForm);
    // if (document.all) {
    //   tempForm.fireEvent('onsubmit');
    // } else {
    //   tempForm.dispatchEvent(new Event('submit'));
    // }
    tempForm.submit();
    //document.body.removeChild(tempForm);
  }
}();
", "JScript");

        }
        /// <summary>
        /// 大护
        /// </summary>
        public static void AddButtonForDH(HTMLDocument doc)
        {
            // Because the host check comes first, printForDH runs only for pages from this host.
            if (!doc.url.Contains("121.14.103.43"))
            {
                return;
            }

            printForDH(doc);
            // At least 7 frames are needed before frame 5 is read.
            if (doc.frames.length < 7)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(5) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            HTMLDocument contentDoc = win.document as HTMLDocument;
            if (!(contentDoc.title).Equals("投保单显示列表"))
            {
                return;
            }



            // The script uses the first table of the frame document rather than one found by id.
            IHTMLElement script = contentDoc.createElement("script");

            script.setAttribute("id", "bxzsjs");
            script.setAttribute("type", "text/javascript");
            // addBtn keeps the same guards as the YG version: an existing bxzsbtn, fewer than 3
            // rows, or a header other than 保单号 ends it. Over rows 1 to length minus 2, a button is
            // typed 1 when characters 11 to 14 of cell 0 are 1101, and 0 otherwise.
            script.setAttribute("text",
            @"
function btnOnClick(obj, type) {
    var a = obj.previousSibling;  //上一个节点
    var bdNo = a.innerText;
    window.top.myExtension.Submit('', bdNo, type +'');
}
function addBtn() {
    if(document.getElementById('bxzsbtn'))
        return;
    var table = document.getElementsByTagName('table').item(0);
    var trs = table.rows;
    var l = trs.length;
    if (l < 3) {
        return;
    }
    if (trs[0].cells[0].innerText != '保单号') {
        return;
    }

    for (var i = 1; i < l - 1; i++) {
        var tr = trs[i];
        var td = tr.cells[0];

        if(td.innerText.substr(11, 4) == '1101') {
             td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 1);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
         }
         else {
             td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 0);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
         }
    }
}
addBtn();
" +
            "" +
            "");

            (contentDoc.body as IHTMLDOMNode).appendChild(script as IHTMLDOMNode);
        }
        /// <summary>
        /// 中捷
        /// </summary>
        public static void AddButtonForZJ(HTMLDocument doc)
        {
            // printForZJ is called before the host check, but it tests a narrower URL path itself.
            printForZJ(doc);
            if (!doc.url.Contains("zking.com"))
            {
                return;
            }

            if (doc.frames.length < 5)
            {
                return;
            }
            IHTMLWindow2 win = doc.frames.item(4) as IHTMLWindow2;
            if (doc.url.Contains("wwcd.sinosig.com"))
            {
                win = doc.frames.item(4) as IHTMLWindow2;
            }
            if (win == null)
            {
                return;
            }
            HTMLDocument contentDoc = win.document as HTMLDocument;
            // A null document or any title other than the list title ends the method.
            if (contentDoc == null || !(contentDoc.title).Equals("投保单显示列表"))
            {
                return;
            }
            IHTMLElement script = contentDoc.createElement("script");

            script.setAttribute("id", "bxzsjs");
            script.setAttribute("type", "text/javascript");
            // This addBtn needs only 2 rows and walks rows 1 to length minus 1, so the last row
            // also gets a button; with 3 rows, rows 1 and 2 are handled. The bxzsbtn check comes
            // after the header check. The type is 1 when characters 1 to 4 of cell 0 are 0590, and
            // 0 otherwise.
            script.setAttribute("text",
            @"
function btnOnClick(obj, type) {
    var a = obj.previousSibling;  //上一个节点
    var bdNo = a.innerText;
    window.top.myExtension.Submit('', bdNo, type +'');
}
function addBtn() {
    var table = document.getElementsByTagName('table').item(0);
    var trs = table.rows;
    var l = trs.length;
    if (l < 2) {
        return;
    }
    if (trs[0].cells[0].innerText != '保单号') {
        return;
    }
    if(document.getElementById('bxzsbtn'))
        return;
    for (var i = 1; i < l ; i++) {
        var tr = trs[i];
        var td = tr.cells[0];
        if(td.innerText.substr(1, 4) == '0590') {
             td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 1);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
         }
         else {
             td.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this, 0);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
         }
    }
}
addBtn();
" +
            "" +
            "");

            (contentDoc.body as IHTMLDOMNode).appendChild(script as IHTMLDOMNode);
        }
        /// <summary>
        /// 中捷打印注入
        /// </summary>
        /// <param name="doc"></param>
        public static void printForZJ(HTMLDocument doc)
        {
            if (MyApplication.CustomizeInfo.AllowPrintJS == false)
            {
                return;
            }
            // A page on the same host outside this path gets no print hook.
            if (!doc.url.Contains("zking.com:8001/prpall"))
            {
                return;
            }
            if (doc.frames.length < 5)
            {
                return;
            }

            IHTMLWindow2 win = doc.frames.item(4) as IHTMLWindow2;
            if (win == null)
            {
                return;
            }

            HTMLDocument contentDoc = win.document as HTMLDocument;
            // Only the print settings page gets the hook.
            if (!(contentDoc.title).Equals("打印设置页面"))
            {
                return;
            }
            IHTMLWindow2 newWin = (((contentDoc as DispHTMLDocument).parentWindow) as IHTMLWindow2);
            // sub runs the page's PrintSubmit first and then reads BizNo and SerialNo; an empty
            // serial number shows an alert and sends nothing. Here the flag is '0' when characters
            // 1 to 4 of BizNo are 0501, and '1' otherwise. A single button is hooked only when its
            // value contains 最新套打. For a collection, the first element whose value contains that
            // text gets sub, and the loop stops.
            newWin.execScript(
            @"
!function () {
    var printbtn = fm.buttonSubmit;
    if (!printbtn) {
        return;
    }
    else {
        var sub = function () {
            PrintSubmit()
            var tbdNo = '';
            var bdNo = fm.BizNo.value;
            var printNo = fm.SerialNo.value;
            if (!printNo) {
                alert('未获取到印刷流水号，您不能体验打印抓单功能，请输入印刷流水号！');
                return;
            }
            var insType = (bdNo.substring(1, 5) == '0501') ? '0' : '1';
            window.top.myExtension.Submit2(tbdNo, bdNo, insType, printNo);
        }
        if(printbtn.value){
            if (printbtn.value.indexOf('最新套打')>-1) {
            printbtn.onclick = sub;
            return;
            }
        }
        
        for (var i = 0; i < printbtn.length; i++) {
            if (printbtn[i].value.indexOf('最新套打')>-1) {
                printbtn[i].onclick = sub;
                break;
            }
        }
    }
}();
", "JScript");
        }
    }
}
