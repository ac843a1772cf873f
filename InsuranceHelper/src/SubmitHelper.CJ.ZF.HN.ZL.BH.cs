/*
 * Adds "submit" buttons and replacement handlers to the policy pages of several insurance web
 * systems shown in an MSHTML (Internet Explorer) document, so that a row's numbers can be passed
 * to the host through window.top.myExtension.Submit. Each method checks the top document's URL or
 * frame count, walks to a fixed child frame, and confirms the page by its title or a marker
 * element. It then either runs a script with execScript, which replaces a page function, or
 * appends a script element with id "bxzsjs", whose presence stops a second injection into the same
 * document. The injected scripts read the application number, the policy number and an insurance
 * type of '0' or '1' from fixed table cells. The type comes from cell text or from a slice of the
 * policy number. The methods share no state, and each one can be called on its own with the top
 * document.
 */
using mshtml;

namespace InsuranceHelper
{
    public partial class SubmitHelper
    {
        /// <summary>
        /// Works only when the URL contains a fixed host fragment, and works on the fourth frame.
        /// That frame can hold the new-application page, the unsubmitted list or the audited list,
        /// so each of these gets its own patch.
        /// </summary>
        public static void AddButtonForCJ(HTMLDocument doc)
        {
            bool found = doc.url.Contains("10.0.240");
            if (!found)
            {
                return;
            }
            var len = doc.frames.length;
            // Frame index 3 is read below, so fewer than four frames means the page layout is not
            // the expected one.
            if (len < 4)
            {
                return;
            }
            // The frames collection's item takes its index as a by-ref object, so the index is
            // held in a boxed local.
            object index = 3;
            var f = doc.frames.item(ref index) as IHTMLWindow2;
            if (f == null)
            {
                return;
            }
            var doc2 = f.document as HTMLDocument;
            // This grid element identifies the new-application page, where quickApp is replaced.
            var obj = doc2.getElementById("dwXmlDiv_policy.app_biz_sel_DW");
            if (obj != null)
            {
                // Same checks as the page's own quickApp: department and product are required,
                // products containing '032' other than PROD_0320_ are refused, and the server must
                // accept the department. It then builds ctrlInfo and opens quick_app.jsp with
                // gotoModalPage. For a joint application with product P, openProdNo becomes 'P_' +
                // PROD_0320_. A merge value of '0320' on openProdNo X gives 'X_0320', and any
                // other merge M gives 'M_X'. The merge is skipped when openProdNo already holds
                // '_'.
                var script = @"
!function () {
    //此方法复制于长江'新增投保'页面(以下大多数注释来自于方法本身)
    function quickApp() {
        //判断是否选取了投保单模板，如是则将该模板的模板号加入url，并设置scene为SCENE_PLY_APP_MODIFY_UNSUBMIT
        //当用户点击快速出单时将模板数据复制到新投保单页面。反之则直接进入新投保单页面
        //var appNo = tool.getAttrValue('policy.app_biz_template_DW','CTmplNme');//模板的id就是申请单号，所以用的是appNo

        var CIsJointApp = tool.getAttrValue('policy.app_biz_sel_DW', 'CIsJointApp');//是否联合投保
        var prodNo = tool.getAttrValue('policy.app_biz_sel_DW', 'Base.CProdNo');
        var CPlateNo = tool.getAttrValue('policy.app_biz_sel_DW', 'Vhl.CPlateNo');
        var CFrmNo = tool.getAttrValue('policy.app_biz_sel_DW', 'Vhl.CFrmNo');
        var CEngNo = tool.getAttrValue('policy.app_biz_sel_DW', 'Vhl.CEngNo');
        var CVin = tool.getAttrValue('policy.app_biz_sel_DW', 'Vhl.CVin');
        var CPlyNo = tool.getAttrValue('policy.app_biz_sel_DW', 'Base.CPlyNo');
        var dptCde = tool.getAttrValue('policy.app_biz_sel_DW', 'Base.CDptCde');
        //var deptTxt = tool.getEditerByName('policy.app_biz_sel_DW','Base.CDptCde').value;
        //deptTxt =encodeURIComponent(encodeURIComponent(deptTxt));//中文url编码
        var scene = 'PLY_APP_NEW_SCENE';
        if (!dptCde) {
            tool.alert('请先选择【承保机构】');
            return;
        }
        if (!prodNo) {
            tool.alert('请先选择【产品】');
            return;
        }
        /**if(dptCde.substring(0,2)=='37'){
            return tool.alert('本系统不支持山东分公司！');
        }**/
        if (prodNo.indexOf('032') != -1 && prodNo != PROD_0320_) {
            return tool.alert('本系统不支持032X商业险！');
        }
        var dptCdeParam = 'dptCde=' + dptCde;
        if (tool.sendXmlByService([], 'policyAppBizAction',
            'isAccountDpt', dptCdeParam)) {
            var rtnMsg = tool.getResultMsg();
            if (rtnMsg != null && rtnMsg != '') {
                tool.alert(rtnMsg, 350, 150);
                return false;
            }
        }
        var scene = 'PLY_APP_NEW_SCENE';
        var param = '';
        //var ctrlInfo = 'dptCde='+dptCde+'&deptTxt='+deptTxt;
        var ctrlInfo = 'dptCde=' + dptCde;
        var syPlyNo;
        var jqPlyNo;
        var renewPlyNo;
        var optype;
        var syProdNo;
        var jqProdNo;
        var mergeProdNo;
        if ('1' == CIsJointApp) {
            if (prodNo == PROD_0320_) {
                openProdNo = PROD_0336_0320_;
            } else {
                openProdNo = prodNo + '_' + PROD_0320_;
            }
        } else {
            openProdNo = prodNo;
        }
        //if(false){
        if (haveLastPly() == true) {//判断该车牌号是否含有已有保单 
            CPlateNo = encodeURIComponent(encodeURIComponent(CPlateNo));//中文url编码
            var rtObj = helper.showModal('/pcis/policy/newbusiness/vhl/vhl_plyListForCPlate_app.jsp?CPlateNo=' + CPlateNo + '&CFrmNo=' + CFrmNo + '&CEngNo=' + CEngNo + '&CVin=' + CVin + '&CProdNo=' + prodNo + '&CPlyNo=' + CPlyNo + '&CIsJointApp=' + CIsJointApp, null, 600, 320);
            if (rtObj && (!isEmpty(rtObj.jqPlyNo) || !isEmpty(rtObj.syPlyNo)) && rtObj.opType != 'new') {//是否返回保单号
                jqPlyNo = rtObj.jqPlyNo;
                syPlyNo = rtObj.syPlyNo;
                syProdNo = rtObj.syProdNo;
                jqProdNo = rtObj.jqProdNo;
                optype = rtObj.opType;
                renewPlyNo = rtObj.jqPlyNo;
                //续保时候商业险产品转换
                if (syProdNo && syProdNo.indexOf('032') > -1) {
                    syProdNo = syProdNo.replace('032', '033');
                }
                if (optype == 'renew') {
                    scene = 'PLY_APP_STRICT_RENEW_SCENE';//续保场景
                    if (!isEmpty(jqPlyNo) && isEmpty(syPlyNo)) {//为交强险续保
                        openProdNo = jqProdNo;
                    } else if (!isEmpty(syPlyNo) && isEmpty(jqPlyNo)) {//为商业险续保
                        openProdNo = syProdNo;//联合续保
                    } else if (!isEmpty(syPlyNo) && !isEmpty(jqPlyNo)) {
                        openProdNo = syProdNo + '_' + jqProdNo;//联合续保
                    }
                } else if (optype == 'copy') {
                    ctrlInfo += '&isCopy=true';
                    scene = 'PLY_APP_PKG_COPY_SCENE';//待修改场景
                    if (!isEmpty(jqPlyNo) && isEmpty(syPlyNo)) {//为交强险续保
                        openProdNo = jqProdNo;
                    } else if (!isEmpty(syPlyNo) && isEmpty(jqPlyNo)) {//为商业险续保
                        openProdNo = syProdNo;//联合续保
                    } else if (!isEmpty(syPlyNo) && !isEmpty(jqPlyNo)) {
                        openProdNo = syProdNo + '_' + jqProdNo;//联合续保
                    }
                }
                mergeProdNo = rtObj.merge;
            } else if (rtObj && rtObj.opType == 'new') {//如果为新增投保 不做处理

            } else {
                return;
            }
        }
        if (mergeProdNo && openProdNo.indexOf('_') == -1) {
            openProdNo = mergeProdNo == '0320' ? openProdNo + '_' + mergeProdNo : mergeProdNo + '_' + openProdNo;
        }
        ctrlInfo += '&prodNo=' + openProdNo;
        ctrlInfo = ctrlInfo + '&sy_CPlyNo=' + syPlyNo + '&jq_CPlyNo=' + jqPlyNo + '&CPlateNo=' + CPlateNo + '&scene=' + scene + '&renewPlyNo=' + renewPlyNo + '&subSidiary=' + subSidiary + '&mergeProdNo=' + mergeProdNo;
        
        //整个方法就修改了下面两句(交换注释)
        helper.gotoModalPage('/pcis/policy/universal/quickapp/quick_app.jsp?'+ ctrlInfo, [], false, 1024, 768);
        //helper.showModal('/pcis/policy/universal/quickapp/quick_app.jsp?' + ctrlInfo, null, 1024, 768);
    }
    window.quickApp = quickApp;  //替换原有方法
}();
";
                // execScript runs in the frame's window, so the assignment to window.quickApp
                // replaces the global of that name there. Handlers that look quickApp up by name
                // when clicked then run this version.
                f.execScript(script, "JScript");
            }

            // The presence of this button marks the unsubmitted-applications list, whose
            // gotoQuickEdit is replaced next.
            var obj1 = doc2.getElementById("btn_update_quick");
            if (obj1 != null)
            {
                // Reads CAppNo and CProdNo from the selected row and alerts if none is chosen. A
                // PROD_0320_ row sends jq_appNo and any other row sends sy_appNo. If the server
                // reports a related application and the user confirms, prodNo becomes the
                // non-PROD_0320_ product + '_' + PROD_0320_ and relAppNo is added. Otherwise
                // prodNo is the row's own product.
                var script1 = @"
!function () {
    function gotoQuickEdit() {
        //查询选中的行的申请单号
        var cQuickFlag = tool.getSelectedValueByName('policy.app_notsubmit_DW', 'CQuickFlag');
        var scene = 'PLY_APP_MODIFY_UNSUBMIT_SCENE';
        var vCAppNo = tool.getSelectedValueByName('policy.app_notsubmit_DW', 'CAppNo');
        var vCProdNo = tool.getSelectedValueByName('policy.app_notsubmit_DW', 'CProdNo');
        var ctrlInfo = 'scene=' + scene + '&subSidiary=' + subSidiary;
        if (typeof (vCAppNo) == 'undefined' || vCAppNo == null || vCAppNo == '') {
            tool.alert('请选择要修改的记录！');
            return;
        }
        if (vCProdNo.indexOf('032') != -1 && vCProdNo != PROD_0320_) {
            return alert('本系统不支持032X商业险！');
        }
        if (vCProdNo == PROD_0320_) {
            ctrlInfo = ctrlInfo + '&jq_appNo=' + vCAppNo;
        } else {
            ctrlInfo = ctrlInfo + '&sy_appNo=' + vCAppNo;
        }
        var relProdNm = vCProdNo == PROD_0320_ ? '商业险' : '交强险';//关联险别的名称  为商业险时关联险位交强险
        if (tool.sendXmlByServiceNoCheck(['policy.app_notsubmit_DW'], 'quickAppBaseBizAction', 'getRelAppNoForJoint', 'appNo=' + vCAppNo)) {//判断是否有关联单
            var relAppNo = tool.getCustData().relCAppNo;
            var relProdNo = tool.getCustData().relCProdNo;
            if (relAppNo != null && relAppNo != '' && relAppNo != 'undefined') {
                if (confirm('此单据存在关联' + relProdNm + '单，是否以联合投保方式查看关联单?')) {
                    ctrlInfo += '&relAppNo=' + relAppNo + '&prodNo=' + (PROD_0320_ == vCProdNo ? relProdNo : vCProdNo) + '_' + PROD_0320_;//不提示打开关联单
                } else {
                    ctrlInfo += '&prodNo=' + vCProdNo;
                }
            } else {
                ctrlInfo += '&prodNo=' + vCProdNo;
            }

            if ('T' == 'A') {
                ctrlInfo = ctrlInfo + '&editTmpl=true';
            }
        } else {
            ctrlInfo += '&prodNo=' + vCProdNo;
            //alert(tool.getResultMsg());
        }

        //仅修改一下内容, 第二行取消注释, 其他添加注释
        //改成用非模态窗口弹出页面。因模态窗口下，disable属性的input无法复制其中的数据，给用户造成不便
        var returnValue = helper.gotoModalPage('/pcis/policy/universal/quickapp/quick_app.jsp?' + ctrlInfo, [], false, 1024, 768);
        //TODO:非模态窗口下，如果当前弹出窗口的申请单已经提交核保，需要刷新父页面的查询数据的话，可以考虑这样做：
        //添加一个计时器，每隔1秒/半秒，检查弹出窗口是否已经关闭；如果已经关闭，检查该单是否已经提交核保，是的话则调用query()对查询页面刷新
        // var returnValue = helper.showModal('/pcis/policy/universal/quickapp/quick_app.jsp?' + ctrlInfo, null, 1024, 768);
        // if (returnValue && returnValue['submitFlag'] == true) {
        //     tool.deleteRow('policy.app_notsubmit_DW', false, false, true); //不提示的方式下删除一行数据
        // }
        // query();
    }
    window.gotoQuickEdit = gotoQuickEdit; //替换原有方法
}();
";
                f.execScript(script1, "JScript");
            }

            // The title check comes after both replacements, so those run on any frame-3 page that
            // has their marker. Only the audited-applications page goes on.
            bool found1 = doc2.title.Equals("投保已核单查询");
            if (!found1)
            {
                return;
            }
            // Writes the whole frame body HTML to the log file before anything is injected.
            LogClass.WriteLogFile(doc2.body.innerHTML, "");
            // The injected addBtn looks up this same table id. Without the table there is nothing
            // to add buttons to.
            var obj2 = doc2.getElementById("dw_body_table_policy.app_auditing_DW");
            if (obj2 == null)
            {
                return;
            }
            // btnOnClick sends cell 1 as the application number and cell 2 as the policy number.
            // It sends type '0' when cell 8 contains '商', else '1'. addBtn skips the header row (i
            // == 0) and rows whose cell 2 is blank, and puts a button at the start of cell 3. A
            // table with only a header returns early. Only someBtnClick runs on insertion, so
            // buttons first appear after the next search or page change. Each of those handlers
            // loads data, adds buttons, and then binds the five handlers again.
            var func1 = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[1].innerText.trim();
    var bdNo = tds[2].innerText.trim();
    var type = tds[8].innerText.trim();
    var insType = (type.indexOf('商') > -1) ? '0' : '1';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var table = document.getElementById('dw_body_table_policy.app_auditing_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[3]
        //td.style.textAlign = 'right';
        //td.style.width='165px';
        if (i == 0) {
            //cell.innerHTML = '<label>台账</label>';
            //cell.style.backgroundColor = '#FFFFFF';
        }
        else {
            if (tr.children[2].innerText.trim() == '') {
                continue;
            }
            td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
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
";
            // The script body goes in through the text attribute. Once the element is appended to
            // the body, its code runs in the frame.
            var script2 = doc2.createElement("script");
            script2.setAttribute("id", "bxzsjs");
            script2.setAttribute("type", "text/javascript");
            script2.setAttribute("text", func1);

            // A reloaded frame gets a new document without "bxzsjs", so the script is injected
            // again there. On the same document, a repeat call does nothing.
            if (doc2.getElementById("bxzsjs")==null)
                (doc2.body as IHTMLDOMNode).appendChild(script2 as IHTMLDOMNode);
        }

        /// <summary>
        /// Works directly on the top document. It needs a fixed host fragment in the URL, the
        /// policy-query title, and the searchBtnPolicy button that the script hooks.
        /// </summary>
        public static void AddButtonForZF(HTMLDocument doc)
        {
            bool found = doc.url.Contains("yi.zhufengic.com");
            if (!found)
            {
                return;
            }
            bool found1 = doc.title.Equals("保单查询");
            if (!found1)
            {
                return;
            }
            var obj = doc.getElementById("searchBtnPolicy");
            if (obj == null)
            {
                return;
            }

            // btnOnClick takes cell 3 as the application number and cell 2 as the policy number,
            // with the type given by the button. addBtn works on the fourth table on the page and
            // stops if any 'bxzsbtn' element exists. For each row, cell 1 text decides the buttons
            // in cell 2: '综' gives two buttons (type 1 and type 0), '交' gives type 1, and '商'
            // gives type 0. The search click, and the first, previous, next and last page links
            // (hooked only when the table has more than 8 rows), run addBtn 2000 ms later.
            var func1 = @"
function btnOnClick(obj,type) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[3].innerText.trim();
    var bdNo = tds[2].innerText.trim();
    window.top.myExtension.Submit(tbdNo, bdNo, type +'');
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
        var td1 = tr.cells[1]
        td2.style.textAlign = 'left';
        if (td1.innerText.indexOf('综') > -1) {
            td2.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='交强' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
            td2.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='商业' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
        else if (td1.innerText.indexOf('交') > -1) {
            td2.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,1);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
        else if (td1.innerText.indexOf('商') > -1) {
            td2.insertAdjacentHTML('beforeEnd', ""<input id='bxzsbtn' type='button' value='提交' title='出单工作台' onclick='btnOnClick(this,0);' style='height:16px; margin-left:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
    if(trs.length>8){
        page();  //添加上页,下页事件
    }
}
var sb = document.getElementById('searchBtnPolicy');
sb.onclick = function() {
    window.setTimeout(function () {
            addBtn();
    },2000);
}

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

";
            // Same injection scheme as the other methods, here into the top document itself.
            var script1 = doc.createElement("script");
            script1.setAttribute("id", "bxzsjs");
            script1.setAttribute("type", "text/javascript");
            script1.setAttribute("text", func1);

            if (doc.getElementById("bxzsjs") == null)
                (doc.body as IHTMLDOMNode).appendChild(script1 as IHTMLDOMNode);
        }

        /// <summary>
        /// Accepts either of two host fragments. If neither is in the URL, the method returns.
        /// </summary>
        public static void AddButtonForHN(HTMLDocument doc)
        {
            bool found0 = doc.url.Contains("qcar.chinahuanong.com.cn");
            if (!found0)
            {
                found0 = doc.url.Contains("10.0.16.82");
                if (!found0)
                {
                    return;
                }
            }
            // Index 1 needs at least 2 frames at the top level and inside frame 1.
            var len = doc.frames.length;
            if (len < 2)
            {
                return;
            }

            // The target page sits two levels down: frame 1 of the top document, then frame 1 of
            // that frame.
            var frames0 = doc.frames;

            object index = 1;
            var f = frames0.item(ref index) as IHTMLWindow2;
            if (f == null)
            {
                return;
            }
            var doc1 = f.document as HTMLDocument;

            var frames1 = doc1.frames;
            if (frames1.length < 2)
            {
                return;
            }

            // The same boxed index is reused after resetting it, because item takes it by
            // reference.
            index = 1;
            var f1 = frames1.item(ref index) as IHTMLWindow2;
            if (f1 == null)
            {
                return;
            }
            var doc2 = f1.document as HTMLDocument;


            // Only the policy query result page gets buttons. Other pages loaded into that frame
            // are left as they are.
            bool found = doc2.title.Equals("保单查询结果展示页面");
            if (!found)
            {
                return;
            }
            // Runs as soon as it is inserted, and only when exactly one form is named
            // endorseApplyForm. The form's first child is used as the table. Rows from index 1
            // onward get a button at the start of cell 0. The application number is sent empty and
            // the policy number is cell 0. The type is '1' when the four characters from index 5
            // equal '0507', else '0'. For example, a number whose characters 5 to 8 are '0507'
            // sends '1'.
            var func1 = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = ''
    var bdNo = tds[0].innerText.trim();
    var insType = bdNo.substr(5, 4) == '0507' ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}

var formList = document.getElementsByName('endorseApplyForm');
if (formList.length == 1) {
    var table = formList[0].firstChild;
    var trs = table.rows;
    var l = trs.length;
    if (l > 1) {
        
        for (var i = 1; i < l; i++) {
            var tr = trs[i];
            var td = tr.cells[0]
            td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
        }
    }
}
";
            // Injected into the nested frame's document, not the top document.
            var script1 = doc2.createElement("script");
            script1.setAttribute("id", "bxzsjs");
            script1.setAttribute("type", "text/javascript");
            script1.setAttribute("text", func1);

            if (doc2.getElementById("bxzsjs") == null)
                (doc2.body as IHTMLDOMNode).appendChild(script1 as IHTMLDOMNode);

        }

        /// <summary>
        /// Checks no URL. Any top document with at least four frames, whose fourth frame has the
        /// audited-applications title and grid table, is treated as this system.
        /// </summary>
        static void AddButtonForZL(HTMLDocument doc)
        {
            var len = doc.frames.length;
            if (len < 4)
            {
                return;
            }
            object index = 3;
            var f = doc.frames.item(ref index) as IHTMLWindow2;
            if (f==null)
            {
                return;
            }
            var doc1 = f.document as HTMLDocument;
            bool found = doc1.title.Equals("投保已核单查询");
            if (!found)
            {
                return;
            }
            var rep = doc1.getElementById("dw_body_table_policy.app_auditing_DW");
            if (rep == null)
            {
                return;
            }
            // Same rebinding scheme as the audited page in AddButtonForCJ, with different cells.
            // Cell 1 is the application number and cell 2 is the policy number, both sent
            // untrimmed. The type is '1' when cell 7 contains '交', else '0'. Buttons go at the
            // start of cell 2, which is right-aligned, and only on non-header rows whose cell 2
            // has text.
            var func1 = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = tds[1].innerText;
    var bdNo = tds[2].innerText;
    var type = tds[7].innerText;
    //var ysNo = tds[3].innerText;
    var insType = (type.indexOf('交') > -1) ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var table = document.getElementById('dw_body_table_policy.app_auditing_DW');
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 0; i < l; i++) {
        var tr = trs[i];
        var td = tr.cells[2]
        td.style.textAlign = 'right';
        //td.style.width='220px';
        if(i != 0 && td.innerText.length > 0) {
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
    helper.query('policy.app_auditing_DW');  //搜索按钮初始事件函数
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
";
            // The "bxzsjs" id is checked in this frame's document, so it does not clash with other
            // frames.
            var script1 = doc1.createElement("script");
            script1.setAttribute("id", "bxzsjs");
            script1.setAttribute("type", "text/javascript");
            script1.setAttribute("text", func1);

            if (doc1.getElementById("bxzsjs")==null)
                (doc1.body as IHTMLDOMNode).appendChild(script1 as IHTMLDOMNode);
        }

        /// <summary>
        /// Needs at least six frames and uses the fifth (index 4). The page is identified only by
        /// the application-list title.
        /// </summary>
        static void AddButtonForBH(HTMLDocument doc)
        {
            var len = doc.frames.length;
            if (len < 6)
            {
                return;
            }
            object index = 4;
            var f = doc.frames.item(ref index) as IHTMLWindow2;
            if (f == null)
            {
                return;
            }
            var doc1 = f.document as HTMLDocument;
            bool found = doc1.title.Equals("投保单显示列表");
            if (!found)
            {
                return;
            }
            // addBtn runs on insertion against the first table in the frame. It adds buttons to
            // rows 1 through l-2, skipping both the header and the last row. For l = 5, rows 1, 2
            // and 3 get buttons. The policy number is cell 0, the application number is sent
            // empty, and the type is '1' when the four characters from index 5 equal '0330', else
            // '0'.
            var func1 = @"
function btnOnClick(obj) {
    var tr = obj.parentElement.parentElement;
    var tds = tr.children;
    var tbdNo = '';
    var bdNo = tds[0].innerText;
    var insType = (bdNo.substr(5,4) == '0330') ? '1' : '0';
    window.top.myExtension.Submit(tbdNo, bdNo, insType);
}
function addBtn() {
    var table = document.getElementsByTagName('table').item(0);
    var trs = table.rows;
    var l = trs.length;
    if (l<2)  {
        return;
    }
    for (var i = 1; i < l-1; i++) {
        var tr = trs[i];
        var td = tr.cells[0]
        td.style.textAlign = 'right';
        td.insertAdjacentHTML('afterBegin', ""<input type='button' value='提交' title='出单工作台' onclick='btnOnClick(this);' style='height:16px; margin-right:10px; color:white; background-color:brown; border: none;' />"");
    }
}
addBtn() ;
";
            var script1 = doc1.createElement("script");
            script1.setAttribute("id", "bxzsjs");
            script1.setAttribute("type", "text/javascript");
            script1.setAttribute("text", func1);

            // The buttons are added once per document, because the script only runs when the
            // element is first appended.
            if (doc1.getElementById("bxzsjs")==null)
                (doc1.body as IHTMLDOMNode).appendChild(script1 as IHTMLDOMNode);
        }
    }
}
