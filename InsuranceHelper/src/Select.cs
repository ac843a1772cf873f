/*
 * Looks up insurance policies by applicant, plate number, policy number, date or an uploaded Excel
 * sheet, and shows each hit as a UControl2 row in a flow panel. It then uploads the checked rows
 * to a web service. Searches run on worker threads that replace the shared `list` field and
 * marshal row controls onto `panel` with Invoke. `submitdata` pairs `list[i]` with the i-th
 * "checkBox" and "label2" found in the panel, so row order and list order must stay aligned. The
 * client code in MyApplication.CurInsCompInfo changes labels, disables inputs, picks submit
 * arguments and selects the import template. ShowLayer and HideLayer cover the form with an
 * overlay during long work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using mshtml;
using HtmlAgilityPack;
using Newtonsoft.Json;
using InsuranceHelper.Database;
using InsuranceHelper.Util;
using static InsuranceHelper.Util.Constant;
using InsuranceHelper.webReferences;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using ZXCL.WinFormUI;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace InsuranceHelper
{
    public class Select : Form
    {
        /// <summary>
        /// Passed unchanged to SubmitWinNew, SubmitWinForCatch and BaoDanInfoExt.selectDept.
        /// </summary>
        public string Select_Dept { get; set; }
        /// <summary>
        /// Base address given to BaoDanSelector.BaoDanSelect on every search, and to the window
        /// opened by the four-argument submit_Click overload.
        /// </summary>
        public string Host { set; get; }
        /// <summary>
        /// Starts as an empty InsCompInfo and is replaced by MyApplication.CurInsCompInfo each time
        /// GetBaoDanInfoExt runs. lbAllSubmit_LinkClicked calls that method before reading
        /// ClientCode from it.
        /// </summary>
        private Database.InsCompInfo insCompInfo = new InsCompInfo();
        /// <summary>
        /// Page document read by BaoDanGetter in submitdata to capture html and data; also handed
        /// to each SubmitWinNew.
        /// </summary>
        public HTMLDocument Doc { set; get; }
        /// <summary>
        /// Assigned at the end of Select_Load. searchNo reads its ServerUrl, so a search needs the
        /// form to have loaded first.
        /// </summary>
        private Customize custom;
        /// <summary>
        /// Created on the first ShowLayer call, then only shown and hidden.
        /// </summary>
        private ZXCL.WinFormUI.OpaqueLayer m_OpaqueLayer;
        private bool isLoading = false;
        /// <summary>
        /// At most one per-row submit window is tracked here; both submit_Click overloads replace
        /// it or flash it.
        /// </summary>
        private SubmitWinNew sub = null;
        /// <summary>
        /// Invoked from Select_FormClosing when set.
        /// </summary>
        public Action Handler = null;
        /// <summary>
        /// Risk code from getRiskCode, sent with date searches.
        /// </summary>
        private string insuranceCode = "";
        /// <summary>
        /// Current result rows. Each search replaces it and showSelectData refills it for imports.
        /// Index i must match the i-th row control in `panel`.
        /// </summary>
        private List<SelectData> list = new List<SelectData>();
        /// <summary>
        /// excel批量导入数据集合
        /// </summary>
        private List<Entity.PolicyImport> policyImportList = null;
        /// <summary>
        /// Created anew on each import click with this form passed in.
        /// </summary>
        private UI.ImportForm importFrom = null;
        // 是否为导入excel数据标识
        public bool isExcelImport { get; set; }
        private string errorPath = "";
        Dictionary<string, string> map = null;
        /// <summary>
        /// Backing field for the lazily built Service property.
        /// </summary>
        private InsuranceHelper.webReferences.CompClientServiceImplService _Service;
        public Select()
        {
            InitializeComponent();
        }

        // excel导入
        private void button1_Click_2(object sender, EventArgs e)
        {
            // Drops any earlier import and result list before the import window opens, so a new
            // import starts from empty state.
            policyImportList = null;
            list = new List<SelectData>();
            importFrom = new UI.ImportForm(this);
            importFrom.TopLevel = true;
            importFrom.Show();
        }

        /// <summary>
        /// Validates input, locks the search button for about one second on a timer thread, then
        /// starts searchNo with the trimmed field texts.
        /// </summary>
        private void search_Click(object sender, EventArgs e)
        {
            isExcelImport = false;
            list = new List<SelectData>();
            cbAllSelect.Checked = false;
            Count.Visible = false;
            // Created before validation but started only once validation passes. If validation
            // fails, the thread never runs and the button stays enabled.
            Thread t = new Thread(new ThreadStart(() =>
            {
                try
                {
                    // The pause is the whole purpose of this thread: it throttles repeated clicks
                    // on the search button.
                    Thread.Sleep(1000);
                    Invoke(new Action(() => { search.Enabled = true; }));
                }
                catch (Exception)
                {
                    // Reached if Invoke throws; Enabled is then set directly from the worker
                    // thread.
                    search.Enabled = true;
                }
            }));
            // The "暂不支持" placeholder written by Select_Load into read-only boxes counts as empty
            // here. For example, tbAppMan showing only the placeholder gives length 0.
            if (tbAppMan.Text.Replace("暂不支持", "").Trim().Length == 0 &&
                tbCarNo.Text.Trim().Length == 0 && tbPolicyNo.Text.Replace("暂不支持", "").Trim().Length == 0)
            {
                MessageBox.Show("请至少输入其中一项进行查询！");
                return;
            }
            search.Enabled = false;
            t.Start();
            try
            {
                // searchNo only starts a thread, so query errors are reported inside it rather
                // than reaching this catch.
                searchNo(tbAppMan.Text.Trim(), tbCarNo.Text.Trim(), tbPolicyNo.Text.Trim(), "", null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the first sheet of a chosen workbook. It decides the lookup mode from the second
        /// header cell and turns each data row into a PolicyImport. The batch is then passed to
        /// showSelectData.
        /// </summary>
        public void importExcel()
        {
            if (!isCanImport())
            {
                MessageBox.Show("暂不支持导入功能！");
                return;
            }
            this.openFileDialog.Title = "请选择文件";
            // The "*.xls*" pattern lets both .xls and .xlsx files through.
            this.openFileDialog.Filter = "Excel 工作簿(*xls*)|*.xls*";
            string path = null;
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                path = this.openFileDialog.FileName;
            }
            else
            {
                return;
            }
            // Overlay goes up before parsing; each early return below in this method pairs with
            // HideLayer.
            ShowLayer();
            IWorkbook workbook = null;
            // FileShare.ReadWrite lets the file be opened while another program still has it open
            // for writing.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The comparison is exact and case-sensitive; any other extension, ".XLSX"
                // included, is parsed as the legacy binary format.
                if (System.IO.Path.GetExtension(path) == ".xlsx")
                {
                    workbook = new XSSFWorkbook(stream);
                }
                else
                {
                    workbook = new HSSFWorkbook(stream);
                }
            }
            if (workbook == null)
            {
                HideLayer();
                return;
            }
            // Only the first sheet is read; any further sheets are ignored.
            ISheet sheet = workbook.GetSheetAt(0);
            List<Entity.PolicyImport> list = new List<Entity.PolicyImport>();
            // excel key_value对应map
            map = new Dictionary<string, string>();

            // LastRowNum is the zero-based index of the last row, so a header plus 50 data rows
            // (index 50) passes. A header plus 51 rows gives 51 and is rejected.
            if (sheet.LastRowNum>50)
            {
                MessageBox.Show("导入的文件不能高于50条数据，请重新调整后导入！","提示");
                HideLayer();
                return;
            }
            //每个表单的第一行第一列的cell  的值就是列的key
            IRow irowoneoneth = sheet.GetRow(0);
            var totalCellNum = irowoneoneth.LastCellNum;
            //列名
            var disName1 = irowoneoneth.GetCell(0).ToString().Trim();
            var disName2 = irowoneoneth.GetCell(1).ToString().Trim();
            var disName3 = irowoneoneth.GetCell(2).ToString().Trim();
            // 导入方式，通过判定第二列标题判定导入车牌号还是投保人
            var man = String.Empty;
            // Only the second header cell chooses the mode, and the plate number check runs first.
            // "*投保单号" contains "保单号" and so selects policyNo. "投保人电话" is excluded from the
            // applicant mode.
            if (disName2.Contains("车牌号"))
            {
                man = "car";
            }
            else if (disName2.Contains("投保人") && !disName2.Contains("电话"))
            {
                man = "man";
            }
            else if (disName2.Contains("保单号"))
            {
                man = "policyNo";
            }
            else
            {
                man = "";
            }
            if (man.Equals(""))
            {
                MessageBox.Show("请核对模板的表头是否与模板一致", "提示");
                HideLayer();
                return;
            }
            //填充列头 这里都是根据你自己你需要导入的excel做调整
            #region 填充列头 这里都是根据你自己你需要导入的excel做调整
            for (var j = 1; j <= sheet.LastRowNum; j++)
            {
                Entity.PolicyImport policy = new Entity.PolicyImport();
                IRow rows = sheet.GetRow(j);
                if (rows != null)
                {
                    var cellManAlias = rows.GetCell(0);
                    if (cellManAlias == null || string.IsNullOrWhiteSpace(cellManAlias.ToString()) )
                    {
                        MessageBox.Show("导入数据为空，读取到的总行数为"+sheet.LastRowNum+"行,请核对数据行数，注意删除空白行","提示");
                        HideLayer();
                        return;
                    }
                    var cellcarNo = rows.GetCell(1);
                    if (cellcarNo == null || string.IsNullOrWhiteSpace(cellcarNo.ToString()))
                    {
                        MessageBox.Show("导入数据为空，读取到的总行数为" + sheet.LastRowNum + "行,请核对数据行数，注意删除空白行", "提示");
                        HideLayer();
                        return;
                    }
                    var cellvotePhone1 = rows.GetCell(2);
                    // The second column lands in exactly one of three fields; showSelectData
                    // searches by whichever field is non-empty.
                    if (man.Equals("car"))
                    {
                        policy.carNo = cellcarNo.ToString().Trim();
                    }
                    else if (man.Equals("man"))
                    {
                        policy.man = cellcarNo.ToString().Trim();
                    }
                    else
                    {
                        policy.policyNo = cellcarNo.ToString().Trim();
                    }
                    policy.salesManAlias = cellManAlias.ToString().Trim();
                    // The phone column is optional; a missing cell becomes "".
                    if (cellvotePhone1 != null)
                    {
                        policy.votePhone1 = cellvotePhone1.ToString().Trim();
                    }
                    else {
                        policy.votePhone1 = "";
                    }
                    list.Add(policy); 
                }
            }
            // Stores the parsed batch in the field and flags import mode before the lookups run.
            policyImportList = list;
            list = null;
            isExcelImport = true;
            this.showSelectData(policyImportList);
            #endregion
        }

        /// <summary>
        /// 导入excel后查询相应数据
        /// </summary>
        /// <param name="policyList"></param>
        private void showSelectData(List<Entity.PolicyImport> policyList)
        {
            // For each imported row it queries BaoDanSelector by the filled field and keeps only
            // exact matches. It tags those matches with the row's alias and phone and appends them
            // to the field `list`. After all queries it builds one UControl2 per kept result and
            // checks every row.
            cbAllSelect.Checked = false;
            Count.Visible = false;
            panel.Controls.Clear();
            // This is the field; the local declared below shadows it inside this branch.
            list.Clear();
            if (policyList.Count > 0)
            {
                Invoke(new Action(() => { lbWait.Visible = true; }));
                Application.DoEvents();
                // Local holder for each raw query result; matches are copied into this.list, which
                // keeps all rows.
                List<SelectData> list = new List<SelectData>();
                foreach (var policy in policyList)
                {
                    //同一个ip请求需要时间
                    //排队
                    var sleepTime = new Random(Guid.NewGuid().GetHashCode()).Next(1, 1000);
                    Thread.Sleep(sleepTime);
                    try
                    {
                        List<SelectData> data = new List<SelectData>();
                        // Checked in the order policyNo, carNo, man; importExcel fills only one of
                        // them per row.
                        if (!string.IsNullOrEmpty(policy.policyNo))
                        {
                            list = BaoDanSelector.BaoDanSelect(Host, "", "", policy.policyNo, "", null);
                            // An imported number matches either the policy number or the
                            // application number. Because of this, a "投保单号" template still finds
                            // its rows.
                            data = list.Where(e => (e.PolicyNo == policy.policyNo || e.AppPolicyNo == policy.policyNo)).ToList();
                        }
                        //车牌号为主要条件
                        else if (!string.IsNullOrEmpty(policy.carNo))
                        {
                            list = BaoDanSelector.BaoDanSelect(Host, "", policy.carNo, "", "", null);
                            data = list.Where(e => e.CarNo == policy.carNo).ToList();
                        }
                        else if (!string.IsNullOrEmpty(policy.man))
                        {
                            list = BaoDanSelector.BaoDanSelect(Host, policy.man, "", "", "", null);
                            data = list.Where(e => e.Customer == policy.man).ToList();
                        }
                        else
                        {
                            // Returning here abandons the remaining imported rows and skips
                            // building the panel.
                            MessageBox.Show("导入数据有误，请保证数据不为空", "提示");
                            Invoke(new Action(() => { lbWait.Visible = false; }));
                            return;
                        }
                        foreach (var item in data)
                        {
                            // submitdata later copies these two values from list[i] into the
                            // uploaded BaoDanInfoExt.
                            item.salesManAlias = policy.salesManAlias;
                            item.votePhone1 = policy.votePhone1;
                            this.list.Add(item);
                        }
                    }
                    catch (Exception err)
                    {
                        // A failed lookup is reported and the loop moves on to the next imported
                        // row.
                        MessageBox.Show("查询异常: " + err.Message + "\r\n\r\n1. 请核实系统内是否已生成存在该保单：" + policy.policyNo + "\r\n\r\n2. 检查登录状态是否超时(过期)", "提示");
                    }
                }
                #region 查询数据显示
                if (this.list.Count > 0)
                {
                    foreach (var data in this.list)
                    {
                        #region 赋值数据展示框
                        // Child controls of UControl2 are reached by name: textBox1–5, label1,
                        // label2, checkBox and submit.
                        UControl2 uc = new UControl2();
                        (uc.Controls["textBox1"] as TextBox).Text = string.IsNullOrEmpty(data.AppPolicyNo) ? "----" : data.AppPolicyNo;
                        //保单号
                        (uc.Controls["textBox2"] as TextBox).Text = data.PolicyNo;
                        //弹出提示框中去除“被保人”三字
                        if (data.CarNo.Contains("被保人"))
                        {
                            (uc.Controls["textBox3"] as TextBox).Text = "";
                            // The marker is removed from data.CarNo itself. The stripped value is
                            // what the "xhh" submit and submitdata's curTouBaoDanNo later use.
                            data.CarNo = data.CarNo.Replace("被保人", "");
                        }
                        else
                        {
                            (uc.Controls["textBox3"] as TextBox).Text = data.CarNo;
                        }
                        // "0" shows 商业险 and any other non-empty value shows 交强险; empty shows 未知.
                        if (string.IsNullOrEmpty(data.InsuranceType))
                        {
                            (uc.Controls["textBox4"] as TextBox).Text = "未知";
                        }
                        else
                        {
                            (uc.Controls["textBox4"] as TextBox).Text = data.InsuranceType == "0" ? "商业险" : "交强险";
                        }
                        (uc.Controls["textBox5"] as TextBox).Text = data.OperationTime;
                        // For "xhh" the first argument is CarNo rather than AppPolicyNo. Each
                        // foreach iteration has its own `data` variable, so each row's delegate
                        // submits its own policy.
                        if (MyApplication.CurInsCompInfo.ClientCode == "xhh")
                        {
                            (uc.Controls["submit"] as LinkLabel).Click +=
                            delegate { submit_Click(data.CarNo, data.PolicyNo, data.InsuranceType, uc.Controls["label1"]); };
                        }
                        else
                        {
                            (uc.Controls["submit"] as LinkLabel).Click +=
                            delegate { submit_Click(data.AppPolicyNo, data.PolicyNo, data.InsuranceType, uc.Controls["label1"]); };
                        }

                        // UI work is marshalled with Invoke; this also hides lbWait once the first
                        // row is added.
                        Invoke(new Action(() =>
                        {
                            panel.Controls.Add(uc);
                            lbWait.Visible = false;
                        }));
                        #endregion
                    }

                    // 导入查询后默认全选
                    foreach (CheckBox item in panel.Controls.Find("checkBox", true))
                    {
                        item.Checked = true;
                    }
                    // Setting Checked true raises cbAllSelect_CheckedChanged, which rechecks
                    // enabled boxes and rewrites Count itself.
                    if (this.list.Count == panel.Controls.Find("checkBox", true).Length)
                    {
                        cbAllSelect.Checked = true;
                        Count.Text = "共" + this.list.Count.ToString() + "条";
                        Count.Visible = true;
                    }
                    else {
                        cbAllSelect.Checked = false;
                        Count.Text = "数量";
                        Count.Visible = false;
                    }
                    Application.DoEvents();
                }
                else
                {
                    // Reached when no imported row matched anything.
                    Invoke(new Action(() => { MessageBox.Show("未在保险公司查询到导入的数据", "提示"); lbWait.Visible = false; }));
                    Application.DoEvents();
                }
                #endregion
                // Closes the overlay that importExcel opened.
                HideLayer();
            }
            else
            {
                HideLayer();
            }
        }

        /// <summary>
        /// 提交数据
        /// </summary>
        /// <param name="appPolicyNo"></param>
        /// <param name="policyNo"></param>
        /// <param name="insuranceType"></param>
        private void submit_Click(string appPolicyNo, string policyNo, string insuranceType, Control label)
        {
            // Keeps one SubmitWinNew open at a time. While the current one IsWaiting it flashes
            // and the click is ignored; otherwise it is closed and replaced.
            if (sub != null && !sub.IsDisposed && !sub.Disposing)
            {
                if (sub.IsWaiting)
                {
                    sub.BorderFlash();
                    return;
                }
                sub.Close();
            }
            sub = new SubmitWinNew();
            sub.TouBaoNo = appPolicyNo;
            sub.BaoDanNo = policyNo;
            sub.InsuranceType = insuranceType;
            sub.Document = this.Doc;
            sub.host = this.Host;
            sub.Select_Dept = this.Select_Dept;
            // Callback that restores this form and brings it to the front, skipped once the form
            // is disposed.
            sub.Handler = new Action(() =>
            {
                if (!this.IsDisposed)
                {
                    WindowsApi.ShowWindow(this.Handle, (int)SwpFlag.SW_NORMAL);
                    WindowsApi.SetForegroundWindow(this.Handle);
                }
            });
            sub.Show();
        }

        /// <summary>
        /// Date search: it clears the selection and locks `search` for about one second. It then
        /// queries with only the picked date and the risk code.
        /// </summary>
        private void searchByTime_Click(object sender, EventArgs e)
        {
            cbAllSelect.Checked = false;
            Count.Visible = false;
            isExcelImport = false;
            search.Enabled = false;
            Thread t = new Thread(new ThreadStart(() =>
            {
                try
                {
                    Thread.Sleep(1000);
                    Invoke(new Action(() => { search.Enabled = true; }));
                }
                catch (Exception)
                {
                    search.Enabled = true;
                }
            }));
            // Read on the UI thread before the worker starts, so the combo box is accessed only
            // here.
            insuranceCode = getRiskCode();
            t.Start();
            searchNo("", "", "", insuranceCode, this.dtTime.Value);
        }

        /// <summary>
        /// Only for "ta": index 0 (交强险) gives "0801" and any other index gives "0808". Other
        /// clients send "".
        /// </summary>
        private string getRiskCode()
        {
            string riskCode = "";
            if (MyApplication.CurInsCompInfo.ClientCode == "ta")
            {
                if (zComboBox1.SelectedIndex == 0)
                {
                    riskCode = "0801";
                }
                else
                {
                    riskCode = "0808";
                }
            }
            return riskCode;
        }

        /// <summary>
        /// Shows the overlay and runs the query on a background thread that replaces `list`. For
        /// each row it asks the service whether the policy was already uploaded, then builds a
        /// UControl2 and adds it to `panel` via Invoke. Empty results show a message.
        /// </summary>
        private void searchNo(string man, string car, string PolicyNo, string Code, DateTime? datetime)
        {
            ShowLayer();
            Thread t = new Thread(new ThreadStart(() =>
            {
                try
                {
                    // On an exception `list` keeps its previous contents.
                    list = BaoDanSelector.BaoDanSelect(Host, man, car, PolicyNo, Code, datetime);
                    HideLayer();
                }
                catch (Exception e)
                {
                    HideLayer();
                    MessageBox.Show("查询异常: " + e.Message + "\r\n\r\n1. 请核实系统内是否已生成保单(且已缴费)\r\n\r\n2. 检查登录状态是否超时(过期)", "提示");
                    return;
                }
                // A separate service client from the Service property, addressed through
                // custom.ServerUrl set in Select_Load.
                webReferences.CompClientServiceImplService cs = new webReferences.CompClientServiceImplService();
                cs.Proxy = new System.Net.WebProxy();
                cs.Url = custom.ServerUrl;
                string clientCode = MyApplication.CurInsCompInfo.ClientCode;
                string compCode = MyApplication.CustomizeInfo.CompCode;

                // The panel is cleared only when rows were found.
                if (list != null && list.Count > 0)
                {
                    Invoke(new Action(() => { panel.Controls.Clear(); }));
                    foreach (var data in list)
                    {
                        #region 赋值数据展示框
                        UControl2 uc = new UControl2();
                        (uc.Controls["textBox1"] as TextBox).Text = string.IsNullOrEmpty(data.AppPolicyNo) ? "----" : data.AppPolicyNo;
                        //保单号
                        (uc.Controls["textBox2"] as TextBox).Text = data.PolicyNo;

                        //弹出提示框中去除“被保人”三字
                        if (data.CarNo.Contains("被保人"))
                        {
                            (uc.Controls["textBox3"] as TextBox).Text = "";
                            data.CarNo = data.CarNo.Replace("被保人", "");
                        }
                        else
                        {
                            (uc.Controls["textBox3"] as TextBox).Text = data.CarNo;
                        }

                        if (string.IsNullOrEmpty(data.InsuranceType))
                        {
                            (uc.Controls["textBox4"] as TextBox).Text = "未知";
                        }
                        else
                        {
                            (uc.Controls["textBox4"] as TextBox).Text = data.InsuranceType == "0" ? "商业险" : "交强险";
                        }

                        // One service call per row, made in sequence; any failure just marks the
                        // status as 未知.
                        try
                        {
                            //检查是否已上传
                            commonResponse response = cs.queryRepeatPolicy(compCode, clientCode, data.InsuranceType, data.PolicyNo);
                            if (response != null)
                            {
                                // Code 9 disables the row's checkbox. cbAllSelect then skips that
                                // row and subtracts it from the count, and batch upload cannot
                                // select it. Code 8 means not yet uploaded.
                                if (response.reposecode == 9)
                                {
                                    (uc.Controls["label2"] as Label).Text = "已上传";
                                    (uc.Controls["checkBox"] as CheckBox).Enabled = false;
                                }
                                else if (response.reposecode == 8)
                                {
                                    (uc.Controls["label2"] as Label).Text = "未上传";
                                }
                                else
                                {
                                    (uc.Controls["label2"] as Label).Text = "未知";
                                }
                            }
                            else
                            {
                                (uc.Controls["label2"] as Label).Text = "未知";
                            }
                        }
                        catch (Exception)
                        {
                            (uc.Controls["label2"] as Label).Text = "未知";
                        }

                        (uc.Controls["textBox5"] as TextBox).Text = data.OperationTime;
                        // These rows use the five-argument overload, which also carries
                        // BigProposalNo.
                        if (MyApplication.CurInsCompInfo.ClientCode == "xhh")
                        {
                            (uc.Controls["submit"] as LinkLabel).Click +=
                            delegate { submit_Click(data.CarNo, data.PolicyNo, data.InsuranceType, data.BigProposalNo, uc.Controls["label1"]); };
                        }
                        else
                        {
                            (uc.Controls["submit"] as LinkLabel).Click +=
                            delegate { submit_Click(data.AppPolicyNo, data.PolicyNo, data.InsuranceType, data.BigProposalNo, uc.Controls["label1"]); };
                        }

                        // Errors while adding to the panel are swallowed, so one failing row does
                        // not stop the rest.
                        Invoke(new Action(() =>
                        {
                            try
                            {
                                panel.Controls.Add(uc);
                                lbWait.Visible = false;
                            }
                            catch (Exception) { }
                        }));
                        #endregion
                    }
                    Application.DoEvents();
                }
                else
                {
                    Invoke(new Action(() => { lbWait.Visible = false; }));
                    Application.DoEvents();
                    MessageBox.Show("未查询到相关信息!\r\n\r\n1. 请核实系统内是否已生成保单(且已缴费)\r\n\r\n2. 检查登录状态是否超时(过期)", "提示");
                }
            }));
            // Background thread, so a pending query does not keep the process alive after the
            // forms close.
            t.IsBackground = true;
            t.Start();
            // Shown right after the thread starts; the worker hides it when the first row arrives
            // or nothing is found.
            lbWait.Visible = true;
            Application.DoEvents();
        }
        private void submit_Click(string appPolicyNo, string policyNo, string insuranceType, string bigProposalNo, Control label)
        {
            // Same single-window rule as the four-argument overload. This one stores bigProposalNo
            // in MyApplication.curBigProposalNo first and does not set the window's host.
            if (sub != null && !sub.IsDisposed && !sub.Disposing)
            {
                if (sub.IsWaiting)
                {
                    sub.BorderFlash();
                    return;
                }
                sub.Close();
            }
            //大车牌号变成全局参数
            MyApplication.curBigProposalNo = bigProposalNo;
            sub = new SubmitWinNew();
            sub.TouBaoNo = appPolicyNo;
            sub.BaoDanNo = policyNo;
            sub.InsuranceType = insuranceType;
            sub.Document = this.Doc;
            sub.Select_Dept = this.Select_Dept;
            sub.Handler = new Action(() =>
            {
                if (!this.IsDisposed)
                {
                    WindowsApi.ShowWindow(this.Handle, (int)SwpFlag.SW_NORMAL);
                    WindowsApi.SetForegroundWindow(this.Handle);
                }
            });
            sub.Show();
        }

        /// <summary>
        /// Lets the owner react when this form closes.
        /// </summary>
        private void Select_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Handler != null)
            {
                Handler();
            }
        }

        /// <summary>
        /// Adds the import button when MyApplication.isNewWorkbench is set. It then adjusts labels
        /// and read-only inputs per client code. Read-only boxes get the "暂不支持" placeholder that
        /// search_Click strips from the applicant and policy number fields.
        /// </summary>
        private void Select_Load(object sender, EventArgs e)
        {
            //excel导入开关: 管理中心控制
            if (MyApplication.isNewWorkbench)
            {
                // button1 is created only here, so the field stays null when the flag is off.
                this.button1 = new System.Windows.Forms.Button();
                // button1
                this.button1.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
                this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.button1.Location = new System.Drawing.Point(762, 14);
                this.button1.Name = "button1";
                this.button1.Size = new System.Drawing.Size(75, 25);
                this.button1.TabIndex = 23;
                this.button1.Text = "导入excel";
                this.button1.UseVisualStyleBackColor = true;
                this.button1.Click += new System.EventHandler(this.button1_Click_2);
                Controls.Add(this.button1);
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "tpy")
            {
                this.label3.Text = "报价单号";
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "ta")
            {
                this.zComboBox1.Visible = true;
                this.zComboBox1.SelectedIndex = 0;
                this.tbAppMan.Text = "暂不支持";
                this.tbAppMan.ReadOnly = true;
            }
            // These clients cannot search by policy number.
            if (MyApplication.CurInsCompInfo.ClientCode == "xhh" || 
                MyApplication.CurInsCompInfo.ClientCode == "gy" ||
                MyApplication.CurInsCompInfo.ClientCode == "gsc" ||
                MyApplication.CurInsCompInfo.ClientCode == "lb")
            {
                this.tbPolicyNo.Text = "暂不支持";
                this.tbPolicyNo.ReadOnly = true;
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "xtp")
            {
                this.label10.Text = "订单号";
                this.label3.Text = "订单号";
                this.label4.Text = "投保单号";
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "xta")
            {
                this.label10.Text = "投保单号";
                this.label3.Text = "报价单号";
                this.tbAppMan.Text = "暂不支持";
                this.tbAppMan.ReadOnly = true;
            }
            // These clients cannot search by plate number.
            if (MyApplication.CurInsCompInfo.ClientCode == "gscv" ||
                MyApplication.CurInsCompInfo.ClientCode == "xgsc")
            {
                this.tbCarNo.Text = "暂不支持";
                this.tbCarNo.ReadOnly = true;
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "hab2b"){
                this.tbAppMan.Text = "暂不支持";
                this.tbAppMan.ReadOnly = true;
                this.label1.Text = "被保险人";
                this.label9.Text = "*被保险人, 车牌号, 日期  三选一即可";
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "xzhlh")
            {
                this.label1.Text = "被保险人";
                this.tbAppMan.Text = "暂不支持";
                this.label9.Text = "*被保险人, 车牌号, 日期  三选一即可";
                this.tbAppMan.ReadOnly = true;
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "astp"||MyApplication.CurInsCompInfo.ClientCode == "xht")
            {
                this.label1.Text = "被保险人";
                this.label9.Text = "*被保险人, 车牌号, 日期  三选一即可";
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "tpy" ||
                MyApplication.CurInsCompInfo.ClientCode == "xxd")
            {
                this.label1.Text = "被保险人";
                this.label9.Text = "*被保险人, 车牌号, 日期  三选一即可";
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "ac")
            {
                this.tbCarNo.Text = "暂不支持";
                this.tbCarNo.ReadOnly = true;
                this.tbAppMan.Text = "暂不支持";
                this.tbAppMan.ReadOnly = true;
                this.label10.Text = "投保单号";
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "ab")
            {
                this.tbCarNo.Text = "暂不支持";
                this.tbCarNo.ReadOnly = true;
                this.tbAppMan.Text = "暂不支持";
                this.tbAppMan.ReadOnly = true;
            }
            if (MyApplication.CurInsCompInfo.ClientCode == "tp")
            {
                this.label10.Text = "投保单号";
            }
            this.MaximizeBox = false;
            // Must run before any search, because searchNo reads custom.ServerUrl.
            custom = MyApplication.CustomizeInfo;
        }

        /// <summary>
        /// Removes each row control from the panel and disposes it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (var item in this.panel.Controls)
            {
                this.panel.Controls.Remove(item as Control);
                (item as Control).Dispose();
                this.panel.Refresh();
            }
        }

        private void remove()
        {
            int count = this.panel.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                this.panel.Controls.RemoveAt(i);
                this.panel.Refresh();
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            BaoDanGetterGY.GetPolicyNo("", "王小明", "", null);
        }
        
        /// <summary>
        /// Acts only when rows exist. Checking marks every enabled box and counts disabled ones:
        /// with 5 rows of which 2 are already uploaded, Count shows "共3条". Unchecking clears only
        /// enabled boxes and hides the count.
        /// </summary>
        private void cbAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (list.Count > 0)
            {
                int i = 0;
                if (cbAllSelect.Checked)
                {
                    foreach (CheckBox item in panel.Controls.Find("checkBox", true))
                    {
                        if (item.Enabled)
                        {
                            item.Checked = true;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    Count.Text = "共" + (list.Count - i).ToString() + "条";
                    Count.Visible = true;
                }
                else
                {
                    foreach (CheckBox item in panel.Controls.Find("checkBox", true))
                    {
                        if (item.Enabled)
                        {
                            item.Checked = false;
                        }
                    }
                    Count.Text = "数量";
                    Count.Visible = false;
                }
            }
        }
        private void lbAllSubmit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // `index` only records whether any box is checked; the loop stops at the first one.
            int index = 0;
            foreach (CheckBox item in panel.Controls.Find("checkBox", true))
            {
                if (item.Checked)
                {
                    index++;
                    break;
                }
            }
            if (index < 1)
            {
                MessageBox.Show("请至少选择一张保单!");
                return;
            }
            // When MyApplication.CustomizeInfo.MustShoukuan is set, batch upload is refused.
            if (MyApplication.CustomizeInfo.MustShoukuan)
            {
                MessageBox.Show("请每张保单单独上传");
                return;
            }
            // Called first so insCompInfo holds the current company before its ClientCode reaches
            // the dialog constructor.
            GetBaoDanInfoExt();
            SubmitWinForCatch shoukuan = new SubmitWinForCatch(insCompInfo.ClientCode);
            if (isExcelImport)
            {
                shoukuan.isExcelImport = true;
            }
            else {
                shoukuan.isExcelImport = false;
            }
            shoukuan.Select_Dept = Select_Dept;
            shoukuan.IsAll = true;
            shoukuan.TopMost = false;
            shoukuan.compInfo = insCompInfo;
            // A fresh BaoDanInfoExt is handed to the dialog. After OK the dialog's instance, with
            // any edits, is what gets uploaded.
            shoukuan.BaoDanInfoExt = GetBaoDanInfoExt();
            shoukuan.ShowDialog();
            if (shoukuan.DialogResult == DialogResult.OK)
            {
                submitdata(shoukuan.BaoDanInfoExt);
            }
        }
        public BaoDanInfoExt GetBaoDanInfoExt()
        {
            // Fills the upload header from MyApplication's user, company and customize data. Both
            // qdy and ddy ids are the current user's manId. Unfilled text fields are set to "". As
            // a side effect this refreshes insCompInfo.
            BaoDanInfoExt extinfo = new BaoDanInfoExt();
            insCompInfo = MyApplication.CurInsCompInfo;
            Customize customize = MyApplication.CustomizeInfo;
            extinfo.compCode = customize.CompCode;
            ManInfo manInfo = MyApplication.UserInfo;
            extinfo.userId = manInfo.manId;
            extinfo.userName = manInfo.name;
            extinfo.deptId = manInfo.deptId;
            extinfo.selectDept = this.Select_Dept;
            extinfo.qdyId = manInfo.manId.ToString();
            extinfo.qdyName = manInfo.name;
            extinfo.ddyId = manInfo.manId.ToString();
            extinfo.ddyName = manInfo.name;
            extinfo.companyName = insCompInfo.CompName;
            extinfo.companyId = insCompInfo.CompId;
            extinfo.clientCode = insCompInfo.ClientCode;
            extinfo.channelId = insCompInfo.ChannelId;
            extinfo.channelName = insCompInfo.ChannelName;
            extinfo.UrlId = insCompInfo.UrlId;
            // "lpa" is reported to the service as "pa".
            if (extinfo.clientCode == "lpa") extinfo.clientCode = "pa";
            extinfo.printNo = "";
            extinfo.fpNo = "";
            extinfo.standNo = "";
            extinfo.dealer = "";
            return extinfo;
        }
        private void submitdata(BaoDanInfoExt extinfo, string flag = "")
        {
            // A null header means nothing is uploaded and no overlay is shown.
            if (extinfo == null)
                return;
            extinfo.isPureData = flag;
            ShowLayer();
            lbProgress.Visible = true;
            // Worker thread that walks the row checkboxes in panel order. For each checked row it
            // sets MyApplication's per-policy fields from list[i] and captures html and data from
            // Doc. It uploads them with the JSON header and writes the outcome into that row's
            // label2.
            Thread t = new Thread(new ThreadStart(() =>
            {
                int index = 0;
                int success = 0;
                var checkBoxs = panel.Controls.Find("checkBox", true);
                var labels = panel.Controls.Find("label2", true);
                //检查选中状态
                int checkBoxCount = 0;
                // Counts checked rows first so progress can show "n/total".
                for (int i = 0; i < checkBoxs.Count(); i++)
                {
                    CheckBox checkBox1 = (CheckBox)checkBoxs[i];
                    if (checkBox1.Checked)
                    {
                        checkBoxCount++;
                    }
                }
                if (checkBoxCount < 1)
                {
                    MessageBox.Show("操作错误；未选择保单!");
                    HideLayer();
                    return;
                }
                for (int i = 0; i < checkBoxs.Count(); i++)
                {
                    string html = "";
                    string data = "";
                    CheckBox checkBox = (CheckBox)checkBoxs[i];
                    Label label = (Label)labels[i];
                    if (checkBox.Checked)
                    {
                        index++;
                        // With 5 rows checked, the second upload shows "进度: 2/5".
                        Invoke(new Action(() => { lbProgress.Text = "进度: " + index.ToString() + '/' + checkBoxCount.ToString(); }));
                        // Relies on list order matching panel order, since i indexes both.
                        string no = list[i].PolicyNo;
                        string type = list[i].InsuranceType;
                        //把业务员别名、投保人电话放入保单中
                        extinfo.salesManAlias = list[i].salesManAlias;
                        extinfo.votePhone1 = list[i].votePhone1;
                        //把大车牌号/投保单号放入公共类中
                        if (MyApplication.CurInsCompInfo.ClientCode == "xhh")
                        {
                            MyApplication.curTouBaoDanNo = list[i].CarNo;
                        }
                        else {
                            MyApplication.curTouBaoDanNo = list[i].AppPolicyNo;
                        }
                        MyApplication.curBigProposalNo = list[i].BigProposalNo; 
                        // A type containing "1" fills the compulsory number and clears the
                        // commercial one; otherwise the reverse. This stops a value from the
                        // previous row carrying over.
                        if (type != null && type.Contains("1"))
                        {
                            MyApplication.curJqxbandanNo = no;
                            MyApplication.curSybaodanNo = "";
                        }
                        else
                        {
                            MyApplication.curSybaodanNo = no;
                            MyApplication.curJqxbandanNo = "";
                        }
                        string errorMsg = "";
                        // A missing status label ends the whole upload loop at once.
                        if (labels.Count() > i)
                        {
                            label.Text = "正在获取数据";
                            label.ForeColor = Color.Black;
                        }
                        else
                        {
                            return;
                        }
                        try
                        {
                            // Both reads use the same Doc; only the MyApplication fields set above
                            // change between rows.
                            html = BaoDanGetter.getBaodanWebData(DataFlags.DATA_TYPE_HTML, this.Doc);
                            data = BaoDanGetter.getBaodanWebData(DataFlags.DATA_TYPE_DATA, this.Doc);
                        }
                        catch (Exception e)
                        {
                            errorMsg = e.Message;
                        }
                        // The row fails only when both captures are empty; one non-empty capture
                        // is enough to upload.
                        if (string.IsNullOrEmpty(html) && string.IsNullOrEmpty(data))
                        {
                            label.Text = "失败";
                            label.ForeColor = Color.Red;
                        }
                        else
                        {
                            //保单类型--商业险或交强险
                            extinfo.insuranceType = type;
                            // 封装基础信息对象 Json
                            string baoDanExtStr = Newtonsoft.Json.JsonConvert.SerializeObject(extinfo);
                            label.Text = "正在上传数据";
                            commonResponse response = null;
                            // Upload is tried twice; only the second failure's message is kept in
                            // errorMsg.
                            try
                            {
                                response = Service.save(data, html, baoDanExtStr);
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    response = Service.save(data, html, baoDanExtStr);
                                }
                                catch (Exception err) { errorMsg = "上传异常: " + err.Message; }
                            }
                            string message = errorMsg;
                            if (response != null)
                            {
                                // reposecode 1 counts as success; a message containing "重复提交" is
                                // labelled as a duplicate.
                                if (response.reposecode == 1)
                                {
                                    label.Text = "成功";
                                    label.ForeColor = Color.Green;
                                    success++;
                                }
                                else
                                {
                                    message = response.message;
                                    if (message.Contains("重复提交"))
                                    {
                                        label.Text = "重复提交";
                                        label.ForeColor = Color.Red;
                                    }
                                    else
                                    {
                                        label.Text = "失败";
                                        label.ForeColor = Color.Red;
                                    }
                                }
                            }
                            else
                            {
                                // Without a response, an error mentioning "业务管理系统已存在" is treated
                                // as a duplicate. Otherwise the html, data and JSON header are
                                // appended to the message text.
                                if (message.Contains("业务管理系统已存在"))
                                {
                                    label.Text = "重复提交";
                                    label.ForeColor = Color.Red;
                                }
                                else
                                {
                                    message += "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n其他信息"
                                    + "\r\n====================HTML===================\r\n" + html
                                    + "\r\n\r\n\r\n\r\n\r\n\r\n====================DATA===================\r\n" + data
                                    + "\r\n\r\n\r\n\r\n\r\n\r\n====================BaoDanInfoExt===================\r\n" + baoDanExtStr;

                                    label.Text = "失败";
                                    label.ForeColor = Color.Red;
                                }
                            }
                        }
                    }
                }
                Invoke(new Action(() =>
                {
                    lbProgress.Text = "";
                    lbProgress.Visible = false;
                }));
                // Clears the overlay and the import flag whatever the individual outcomes were.
                HideLayer();
                isExcelImport = false;
                // With 5 checked and 3 succeeding, nowFail is 2 and the message reads
                // "成功上传3张;失败2张".
                if (checkBoxCount - success == 0)
                {
                    MessageBox.Show("全部上传成功");
                }
                else if (checkBoxCount - success > 0)
                {
                    int nowFail = checkBoxCount - success;
                    MessageBox.Show("成功上传" + success.ToString() + "张;失败" + nowFail.ToString() + "张;\r\n请尝试手动点击失败数据逐单进行上传。");
                }
            }));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Built once, with an empty WebProxy and the URL from CustomizeInfo.ServerUrl. Later URL
        /// changes do not reach the cached instance.
        /// </summary>
        public InsuranceHelper.webReferences.CompClientServiceImplService Service
        {
            get
            {
                if (_Service == null)
                {
                    _Service = new InsuranceHelper.webReferences.CompClientServiceImplService();
                    _Service.Proxy = new System.Net.WebProxy();
                    _Service.Url = MyApplication.CustomizeInfo.ServerUrl;
                }
                return _Service;
            }
        }
        /// <summary>
        /// Writes str to a timestamped .txt under errorPath, creating the directory first, and
        /// returns the full path.
        /// </summary>
        private string SaveErrorInfo(string str)
        {
            string file = errorPath;
            if (!Directory.Exists(file))
            {
                Directory.CreateDirectory(file);
            }
            // The timestamp goes down to hundredths of a second. Two writes within the same
            // hundredth get the same name, and FileMode.Create overwrites the first.
            file = file + "\\" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".txt";
            using (FileStream fileStream = new FileStream(file, FileMode.Create))
            {
                StreamWriter sw = new StreamWriter(fileStream);
                // 开始写入
                sw.Write(str);
                // 清空缓冲区
                sw.Close();
                // 关闭流
                sw.Dispose();
            }
            return file;
        }

        /// <summary>
        /// 显示进度条层
        /// </summary>
        protected void ShowLayer()
        {
            // Goes through Invoke, so worker threads such as those in searchNo and submitdata can
            // call it. The overlay, alpha 125 with a loading image, is docked to fill the form and
            // brought to the front on creation.
            isLoading = true;
            var ui = this;
            int alpha = 125;
            bool showLoadingImage = true;

            Invoke(new Action(() =>
            {
                if (m_OpaqueLayer == null)
                {
                    m_OpaqueLayer = new OpaqueLayer(alpha, showLoadingImage);
                    ui.Controls.Add(m_OpaqueLayer);
                    m_OpaqueLayer.Dock = DockStyle.Fill;
                    m_OpaqueLayer.BringToFront();
                }
                m_OpaqueLayer.Enabled = true;
                m_OpaqueLayer.Visible = true;
            }));
        }
        /// <summary>
        /// Hides and disables the overlay without disposing it, so the next ShowLayer reuses it.
        /// </summary>
        protected void HideLayer()
        {
            isLoading = false;
            Invoke(new Action(() =>
            {
                if (m_OpaqueLayer != null)
                {
                    m_OpaqueLayer.Enabled = false;
                    m_OpaqueLayer.Visible = false;
                }
            }));
        }
        /// <summary>
        /// 创建excel模板
        /// </summary>
        public void createAndOpenExcel() {
            // Writes a one-row header template for the current client and opens it. Its headers
            // feed importExcel's mode test: "车牌号" gives car, while both "保单号" and "投保单号" give
            // policyNo.
            if (!isCanImport())
            {
                MessageBox.Show("暂不支持模板下载功能！");
                return;
            }
            string clientCode = "";
            if (MyApplication.CurInsCompInfo != null) {
                clientCode = MyApplication.CurInsCompInfo.ClientCode;
            }else{
                MessageBox.Show("当前登录信息有误，请尝试重新登陆后再操作，若还是不行，请联系安途汇管理员！");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "抓单模板";
            dlg.Filter = "Excel(*.xlsx)|*.xlsx";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The dialog filter fixes the .xlsx extension, which importExcel parses as XSSF.
            string filePath = dlg.FileName;
            //workbook
            var workbook = new XSSFWorkbook();
            //excel
            var sheet = workbook.CreateSheet("模板");
            //设置每个单元格的长度
            sheet.SetColumnWidth(0, 4000);
            sheet.SetColumnWidth(1, 12000);
            sheet.SetColumnWidth(2, 12000);

            //表头
            var textRow = sheet.CreateRow(0);
            // 创建两种字体
            var normalFont = workbook.CreateFont();
            var redFont = workbook.CreateFont();
            // 创建两个样式
            var normalStyle = workbook.CreateCellStyle();
            var redStyle = workbook.CreateCellStyle();
            // 给两个字体上不同的颜色
            normalFont.Color = NPOI.HSSF.Util.HSSFColor.Red.Index;
            // Columns 0 and 1, the starred required ones, get normalStyle: bold red with thin
            // borders. Column 2 gets bold black with no border.
            redFont.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
            normalFont.FontName = "宋体";
            redFont.FontName = "宋体";
            normalFont.FontHeightInPoints = 12;
            redFont.FontHeightInPoints = 12;
            normalFont.Boldweight = 700;
            redFont.Boldweight = 700;
            // 把字体放进样式里
            normalStyle.SetFont(normalFont);
            redStyle.SetFont(redFont);
            // Each code that isCanImport accepts has a case below.
            switch (clientCode)
            {
                case "xhh":
                    textRow.CreateCell(0).SetCellValue("*业务员别名");
                    textRow.CreateCell(1).SetCellValue("*车牌号(保证车牌号的保单日期是最近一个月内)");
                    textRow.CreateCell(2).SetCellValue("投保人电话号码(非必填)");
                    break;
                case "xyg":
                case "zbtf":
                case "tpy":
                case "hab2b":
                case "ta":
                case "pa":
                case "xxd":
                case "xzhlh":
                case "ya":
                case "xgsc":
                case "gscv":
                case "newdd":
                case "zj":
                case "xht":
                case "astp":
                case "ab":
                    textRow.CreateCell(0).SetCellValue("*业务员别名");
                    textRow.CreateCell(1).SetCellValue("*保单号");
                    textRow.CreateCell(2).SetCellValue("投保人电话号码(非必填)");
                    break;
                case "ac":
                case "tp":
                    textRow.CreateCell(0).SetCellValue("*业务员别名");
                    textRow.CreateCell(1).SetCellValue("*投保单号");
                    textRow.CreateCell(2).SetCellValue("投保人电话号码(非必填)");
                    break;
                default:
                    MessageBox.Show("暂不支持该功能！");
                    return;
            }
            normalStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            normalStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            normalStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            normalStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            textRow.GetCell(0).CellStyle = normalStyle;
            textRow.GetCell(1).CellStyle = normalStyle;
            textRow.GetCell(2).CellStyle = redStyle;
            //创建文件
            try
            {
                // FileMode.Create replaces any existing file; every write failure shows the same
                // file-in-use message.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    workbook.Write(fs);
                }

            }
            catch (Exception)
            {
                MessageBox.Show("下载模板异常，该文件已经被其他程序打开,请先关闭文件");
                return;
            }
            //判断本地Excel是否存在
            Type excelType = Type.GetTypeFromProgID("Excel.Application");
            if (excelType == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的本地未安装Excel打开程序！");
                return;
            }
            System.Diagnostics.Process.Start(filePath ?? "");
        }
        /// <summary>
        /// 判断是否可以模板和导入
        /// </summary>
        /// <returns></returns>
        public bool isCanImport() {
            // Whitelist of client codes allowed to download the template and import. Missing login
            // info shows a message and returns false.
            string clientCode = "";
            bool isCan = false;
            if (MyApplication.CurInsCompInfo != null)
            {
                clientCode = MyApplication.CurInsCompInfo.ClientCode;
            }
            else
            {
                MessageBox.Show("当前登录信息有误，请尝试重新登陆后再操作，若还是不行，请联系安途汇管理员！");
                isCan = false;
                return isCan;
            }
            switch (clientCode)
            {
                case "zbtf":
                case "tpy":
                case "hab2b":
                case "ta":
                case "pa":
                case "tp":
                case "xxd":
                case "xzhlh":
                case "xhh":
                case "xyg":
                case "ya":
                case "xgsc":
                case "gscv":
                case "newdd":
                case "zj":
                case "xht":
                case "astp":
                case "ac":
                case "ab":
                    isCan = true;
                    break;
                default:
                    isCan = false;
                    break;
            }
            return isCan;
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. zComboBox1 lists 交强险 at index 0 and 商业险 at 1, which getRiskCode
        /// depends on. lbWait, Count, lbProgress and lbGongbaoSubmit start hidden, and
        /// lbGongbaoSubmit gets no click handler. button1 is not created here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Select));
            this.panel = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbAppMan = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbCarNo = new System.Windows.Forms.TextBox();
            this.search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.searchByTime = new System.Windows.Forms.Button();
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.lbWait = new System.Windows.Forms.Label();
            this.cbAllSelect = new System.Windows.Forms.CheckBox();
            this.lbAllSubmit = new System.Windows.Forms.LinkLabel();
            this.lbGongbaoSubmit = new System.Windows.Forms.LinkLabel();
            this.lbProgress = new System.Windows.Forms.Label();
            this.Count = new System.Windows.Forms.Label();
            this.split1 = new Split();
            this.label10 = new System.Windows.Forms.Label();
            this.tbPolicyNo = new System.Windows.Forms.TextBox();
            this.zComboBox1 = new ZXCL.WinFormUI.ZComboBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // panel
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel.AutoScroll = true;
            this.panel.Location = new System.Drawing.Point(7, 120);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(853, 358);
            this.panel.TabIndex = 0;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "投保人:";
            // tbAppMan
            this.tbAppMan.Location = new System.Drawing.Point(82, 18);
            this.tbAppMan.Name = "tbAppMan";
            this.tbAppMan.Size = new System.Drawing.Size(100, 21);
            this.tbAppMan.TabIndex = 0;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "投保单号";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(186, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "保单号";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(334, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "车牌号";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(416, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "险别";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(504, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "录单时间/核保时间";
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(210, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "车牌号:";
            // tbCarNo
            this.tbCarNo.Location = new System.Drawing.Point(263, 18);
            this.tbCarNo.Name = "tbCarNo";
            this.tbCarNo.Size = new System.Drawing.Size(100, 21);
            this.tbCarNo.TabIndex = 1;
            // search
            this.search.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.search.Location = new System.Drawing.Point(668, 14);
            this.search.Name = "search";
            this.search.Size = new System.Drawing.Size(76, 25);
            this.search.TabIndex = 2;
            this.search.Text = "查询";
            this.search.UseVisualStyleBackColor = true;
            this.search.Click += new System.EventHandler(this.search_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "按日期:";
            // searchByTime
            this.searchByTime.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.searchByTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchByTime.Location = new System.Drawing.Point(668, 51);
            this.searchByTime.Name = "searchByTime";
            this.searchByTime.Size = new System.Drawing.Size(75, 25);
            this.searchByTime.TabIndex = 4;
            this.searchByTime.Text = "查询";
            this.searchByTime.UseVisualStyleBackColor = true;
            this.searchByTime.Click += new System.EventHandler(this.searchByTime_Click);
            // dtTime
            this.dtTime.Checked = false;
            this.dtTime.CustomFormat = "yyyy-MM-dd";
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime.Location = new System.Drawing.Point(83, 54);
            this.dtTime.Name = "dtTime";
            this.dtTime.Size = new System.Drawing.Size(100, 21);
            this.dtTime.TabIndex = 3;
            // label9
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Firebrick;
            this.label9.Location = new System.Drawing.Point(387, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(203, 12);
            this.label9.TabIndex = 12;
            this.label9.Text = "*投保人, 车牌号, 日期  三选一即可";
            // lbWait
            this.lbWait.AutoSize = true;
            this.lbWait.Location = new System.Drawing.Point(271, 60);
            this.lbWait.Name = "lbWait";
            this.lbWait.Size = new System.Drawing.Size(107, 12);
            this.lbWait.TabIndex = 13;
            this.lbWait.Text = "查询中, 请等待...";
            this.lbWait.Visible = false;
            // cbAllSelect
            this.cbAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbAllSelect.AutoSize = true;
            this.cbAllSelect.Location = new System.Drawing.Point(18, 486);
            this.cbAllSelect.Name = "cbAllSelect";
            this.cbAllSelect.Size = new System.Drawing.Size(78, 16);
            this.cbAllSelect.TabIndex = 15;
            this.cbAllSelect.Text = "全选/全消";
            this.cbAllSelect.UseVisualStyleBackColor = true;
            this.cbAllSelect.CheckedChanged += new System.EventHandler(this.cbAllSelect_CheckedChanged);
            // lbAllSubmit
            this.lbAllSubmit.ActiveLinkColor = System.Drawing.Color.SteelBlue;
            this.lbAllSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbAllSubmit.AutoSize = true;
            this.lbAllSubmit.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lbAllSubmit.Location = new System.Drawing.Point(149, 487);
            this.lbAllSubmit.Name = "lbAllSubmit";
            this.lbAllSubmit.Size = new System.Drawing.Size(53, 12);
            this.lbAllSubmit.TabIndex = 16;
            this.lbAllSubmit.TabStop = true;
            this.lbAllSubmit.Text = "批量上传";
            this.lbAllSubmit.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.lbAllSubmit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbAllSubmit_LinkClicked);
            // lbGongbaoSubmit
            this.lbGongbaoSubmit.ActiveLinkColor = System.Drawing.Color.SteelBlue;
            this.lbGongbaoSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbGongbaoSubmit.AutoSize = true;
            this.lbGongbaoSubmit.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lbGongbaoSubmit.Location = new System.Drawing.Point(232, 487);
            this.lbGongbaoSubmit.Name = "lbGongbaoSubmit";
            this.lbGongbaoSubmit.Size = new System.Drawing.Size(53, 12);
            this.lbGongbaoSubmit.TabIndex = 17;
            this.lbGongbaoSubmit.TabStop = true;
            this.lbGongbaoSubmit.Text = "共保上传";
            this.lbGongbaoSubmit.Visible = false;
            this.lbGongbaoSubmit.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            // lbProgress
            this.lbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProgress.AutoSize = true;
            this.lbProgress.Location = new System.Drawing.Point(788, 484);
            this.lbProgress.Name = "lbProgress";
            this.lbProgress.Size = new System.Drawing.Size(29, 12);
            this.lbProgress.TabIndex = 18;
            this.lbProgress.Text = "进度";
            this.lbProgress.Visible = false;
            // Count
            this.Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Count.AutoSize = true;
            this.Count.Location = new System.Drawing.Point(98, 487);
            this.Count.Name = "Count";
            this.Count.Size = new System.Drawing.Size(29, 12);
            this.Count.TabIndex = 19;
            this.Count.Text = "数量";
            this.Count.Visible = false;
            // openFileDialog
            this.openFileDialog.FileName = "openFileDialog1";
            // split1
            this.split1.Location = new System.Drawing.Point(7, 82);
            this.split1.Name = "split1";
            this.split1.Size = new System.Drawing.Size(673, 20);
            this.split1.TabIndex = 14;
            this.split1.TextEdit = "";
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(387, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 12);
            this.label10.TabIndex = 20;
            this.label10.Text = "保单号:";
            // tbPolicyNo
            this.tbPolicyNo.Location = new System.Drawing.Point(439, 19);
            this.tbPolicyNo.Name = "tbPolicyNo";
            this.tbPolicyNo.Size = new System.Drawing.Size(143, 21);
            this.tbPolicyNo.TabIndex = 21;
            // zComboBox1
            this.zComboBox1.Items.AddRange(new object[] {
            "交强险",
            "商业险"});
            this.zComboBox1.Location = new System.Drawing.Point(190, 54);
            this.zComboBox1.Name = "zComboBox1";
            this.zComboBox1.SelectedIndex = -1;
            this.zComboBox1.Size = new System.Drawing.Size(67, 22);
            this.zComboBox1.TabIndex = 22;
            this.zComboBox1.Text = "zComboBox1";
            this.zComboBox1.Visible = false;
            // Select
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 512);
            this.Controls.Add(this.zComboBox1);
            this.Controls.Add(this.tbPolicyNo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.Count);
            this.Controls.Add(this.lbProgress);
            this.Controls.Add(this.lbGongbaoSubmit);
            this.Controls.Add(this.lbAllSubmit);
            this.Controls.Add(this.cbAllSelect);
            this.Controls.Add(this.split1);
            this.Controls.Add(this.lbWait);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dtTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.searchByTime);
            this.Controls.Add(this.search);
            this.Controls.Add(this.tbCarNo);
            this.Controls.Add(this.tbAppMan);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Select";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保单查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Select_FormClosing);
            this.Load += new System.EventHandler(this.Select_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds one UControl2 per entry of `list`, in the same order.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel panel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbAppMan;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbCarNo;
        private System.Windows.Forms.Button search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button searchByTime;
        private System.Windows.Forms.DateTimePicker dtTime;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbWait;
        private Split split1;
        private System.Windows.Forms.CheckBox cbAllSelect;
        private System.Windows.Forms.LinkLabel lbAllSubmit;
        private System.Windows.Forms.LinkLabel lbGongbaoSubmit;
        private System.Windows.Forms.Label lbProgress;
        private System.Windows.Forms.Label Count;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbPolicyNo;
        private ZXCL.WinFormUI.ZComboBox zComboBox1;
        /// <summary>
        /// Assigned only in Select_Load when MyApplication.isNewWorkbench is set.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
