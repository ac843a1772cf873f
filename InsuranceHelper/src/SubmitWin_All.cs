/*
 * Lists cached policy records that are waiting for upload, lets the user correct each record's
 * details, and uploads or deletes the checked records in a batch. On load, the cache is read into
 * `list`, keyed by record ID, and one row control is built for each entry; each row control is
 * named with that ID, so the same string finds both the record and its row in `plView.Controls`. A
 * row's button opens the edit panel `pl` through `update`, which keeps the record's ID and its
 * deserialized Ext in `selectedId`/`selectedExt`. The salesman and product combo handlers write
 * into `selectedExt`, and OK or Cancel serializes it back into the record. Upload and delete walk
 * `list` for checked records, gather their IDs in `tempID`, and remove them only after the loop.
 * Closing saves `list` back to the cache and then calls `Handler`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InsuranceHelper.Database;
using InsuranceHelper.webReferences;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZXCL.WinFormUI;


using System.ComponentModel;
using System.Drawing;
using System.Resources;

namespace InsuranceHelper
{
    public class SubmitWin_All : ZForm
    {
        /// <summary>
        /// Invoked without a null check in FormClosing, after the list has been saved, so whoever
        /// opens this form must assign it before the form closes.
        /// </summary>
        public Action Handler;
        /// <summary>
        /// IDs to remove after a batch pass, joined and ended with semicolons, for example "a;b;".
        /// Upload and delete each reset it before they start.
        /// </summary>
        private string tempID = "";
        /// <summary>
        /// Count of checked rows. checkChange keeps it in step with the records' Checked flags,
        /// delete subtracts removed rows, and it sets the progress bar maximum.
        /// </summary>
        private int checkNo;
        private Dictionary<string, CacheInfo> list = new Dictionary<string, CacheInfo>();
        private CacheData data = new CacheData(MyApplication.UserInfo.manNo);
        /// <summary>
        /// Record currently open in the edit panel, and its Ext JSON as a typed object; the combo
        /// handlers use both and need `update` to have run first.
        /// </summary>
        private string selectedId = "";
        private BaoDanInfoExt selectedExt;
        /// <summary>
        /// Results of the last salesman search, kept in the same order as cbMan.Items so that a
        /// selected index maps straight to an entry.
        /// </summary>
        List<SalesManInfo> smanlist = new List<SalesManInfo>();
        /// <summary>
        /// Products from the last search, kept in the same order as cbItem.Items.
        /// </summary>
        private List<InsurItem> insProduct;
        private IContainer components;
        private PageSetupDialog pageSetupDialog1;
        private CheckBox cbAllSelect;
        private LinkLabel lbSubmit;
        private LinkLabel lbDelete;
        private ProgressBar progressBar1;
        private Label label1;
        private Label label3;
        private Label label6;
        private Label label7;
        private Label label9;
        private FlowLayoutPanel plView;
        private Panel pl;
        private ComboBox cbTpye;
        private TextBox tbBc;
        private TextBox tbFp;
        private TextBox tbYs;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private ComboBox cbItem;
        private ComboBox cbMan;
        private Label label16;
        private Label label15;
        private Button btCancel;
        private Button btOK;
        private Button btSearch;
        private Label label2;
        private Panel panel4;

        public SubmitWin_All()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every row is 26 pixels tall, so plView is sized to 26 × count, letting the scrolling
        /// panel4 reach every row; for example, 5 records give a height of 130.
        /// </summary>
        private void SubmitAllWin_Load(object sender, EventArgs e)
        {
            list = data.Read();
            plView.Height = 26 * list.Count;
            // In C# 5 and later each foreach pass gets a fresh `info`, so every row's handlers
            // below capture their own record.
            foreach (KeyValuePair<string, CacheInfo> info in list)
            {
                UControl UC = new UControl();
                UC.Margin = new Padding(0);
                UC.Name = info.Value.ID;
                UC.Controls["tbName"].Text = info.Value.Name;
                UC.Controls["tbNo"].Text = info.Value.PolicyNo;
                // Records with no policy number show TouPolicyNo instead, in red to set them
                // apart.
                if (info.Value.PolicyNo.Length == 0)
                {
                    UC.Controls["tbNo"].Text = info.Value.TouPolicyNo;
                    UC.Controls["tbNo"].ForeColor = Color.Red;
                }

                // The third column is filled with the record ID.
                UC.Controls["tbDate"].Text = info.Value.ID;
                UC.Controls["btn"].Click += delegate(object sender_, EventArgs e_)
                {
                    update(info.Value.ID);
                };
                ((CheckBox) UC.Controls["checkBox"]).CheckedChanged += delegate(object sender_, EventArgs e_)
                {
                    checkChange(sender_, info.Value.ID);
                };
                UC.Controls["lb"].Click += delegate(object sender_, EventArgs e_)
                {
                    lb_click(sender_, info.Value.ID);
                };
                plView.Controls.Add(UC);
            }
        }

        /// <summary>
        /// Ext is parsed twice: into the typed object that OK/Cancel later serialize back, and as a
        /// JObject to read the three number fields as strings. Disabling plView stops another row
        /// from being opened until OK or Cancel.
        /// </summary>
        private void update(string id)
        {
            selectedId = id;
            selectedExt = (BaoDanInfoExt) JsonConvert.DeserializeObject(list[selectedId].Ext, typeof (BaoDanInfoExt));
            JObject obj2 = JObject.Parse(list[selectedId].Ext);
            cbMan.Text = list[selectedId].SaleMan;
            // insuranceType must be a numeric string: int.Parse throws otherwise, and it is used
            // as an index into cbTpye, which has only index 0 and 1.
            cbTpye.SelectedIndex = int.Parse(selectedExt.insuranceType);
            // Ext must contain printNo, fpNo and standNo, because a missing key gives null here.
            tbYs.Text = obj2["printNo"].ToString();
            tbFp.Text = obj2["fpNo"].ToString();
            tbBc.Text = obj2["standNo"].ToString();
            // The product combo and search button start disabled in the designer and are enabled
            // only for records whose ItemMatchType is "1".
            if (list[selectedId].ItemMatchType == "1")
            {
                cbItem.Visible = true;
                cbItem.Text = list[selectedId].ItemName;
            }
            pl.Visible = true;
            plView.Enabled = false;
            if (list[selectedId].ItemMatchType == "1")
            {
                cbItem.Enabled = true;
                btSearch.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the panel fields into selectedExt and re-serializes it into Ext, which also keeps
        /// any salesman or product choice the combo handlers already made. The row's status then
        /// returns to "待上传" in black, replacing any earlier failure text.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            selectedExt.insuranceType = cbTpye.SelectedIndex.ToString();
            selectedExt.printNo = tbYs.Text;
            selectedExt.fpNo = tbFp.Text;
            selectedExt.standNo = tbBc.Text;
            list[selectedId].Ext = JsonConvert.SerializeObject(selectedExt);
            list[selectedId].SaleMan = cbMan.Text;
            list[selectedId].ItemName = cbItem.Text;
            pl.Visible = false;
            plView.Enabled = true;
            plView.Controls[selectedId].Controls["lb"].Text = "待上传";
            plView.Controls[selectedId].Controls["lb"].ForeColor = Color.Black;
        }

        /// <summary>
        /// Writes each result to the row's label instead of throwing. Inside this method, the
        /// parameter `data` hides the cache field of the same name.
        /// </summary>
        private void submit(string id, string data, string html, string ext, Label lb)
        {
            try
            {
                if (this.list[id].SaleMan.Length <= 0)
                {
                    lb.Text = "请点击 \"修改\", 填写业务员!";
                    lb.ForeColor = Color.Red;
                    return;
                }
                else
                {
                    if (this.list[id].ItemMatchType == "1" && list[id].ItemName.Length == 0)
                    {
                        lb.Text = "请点击 \"修改\", 选择保险产品";
                        lb.ForeColor = Color.Red;
                        return;
                    }

                }
                lb.Text = "正在上传...";
                // The upload runs on the UI thread, so DoEvents lets the label repaint before the
                // blocking web call.
                Application.DoEvents();
                CompClientServiceImplService webService = new CompClientServiceImplService();
                //普通的web请求
                webService.Proxy = new System.Net.WebProxy();
                webService.Url = MyApplication.CustomizeInfo.ServerUrl;
                commonResponse isOk = webService.save(data, html, ext);
                // Success means reposecode 1. The returned data must convert to Int64: otherwise
                // the conversion throws and the catch below marks the row as failed.
                if (isOk != null && isOk.reposecode == 1)
                {
                    string s = isOk.data;
                    Int64 apply_id = Convert.ToInt64(s);
                    lb.ForeColor = Color.Green;
                    Application.DoEvents();
                    lb.Text = "上传成功!";
                    // The ID is queued for removal after the batch loop. Unchecking the box fires
                    // checkChange, which lowers checkNo, and disabling the box stops it from being
                    // checked again.
                    tempID += id + ";";
                    CheckBox cb = plView.Controls[id].Controls["checkBox"] as CheckBox;
                    cb.Checked = false;
                    cb.Enabled = false;
                }
                else
                {
                    lb.ForeColor = Color.Red;
                    lb.Text = "上传失败,点击查看详情\n\n" + isOk.message;
                }
            }
            catch (Exception ex)
            {
                lb.ForeColor = Color.Red;
                lb.Text = "上传失败, 点击查看详情\n\n" + ex.Message;
            }
        }

        /// <summary>
        /// 当checkbox选择发生变化时
        /// </summary>
        private void checkChange(object sender, string id)
        {
            // CheckedChanged fires only when the value really changes, so the counter stays exact.
            // For example, with 2 of 5 rows checked, select-all adds 3 and checkNo becomes 5.
            CheckBox cb = (CheckBox) sender;
            if (cb.Checked)
            {
                list[id].Checked = true;
                this.checkNo++;
                Label lb = plView.Controls[id].Controls["lb"] as Label;
            }
            else
            {
                this.list[id].Checked = false;
                this.checkNo--;
            }
        }

        /// <summary>
        /// 全选CheckBock控件事件
        /// </summary>
        private void cbAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Setting each row box fires checkChange for that row, which updates the record flags
            // and the counter.
            if (this.cbAllSelect.Checked)
            {
                foreach (Control UC in plView.Controls)
                {
                    CheckBox cb = UC.Controls["checkBox"] as CheckBox;
                    cb.Checked = true;
                }
            }
            else
            {
                foreach (Control UC in plView.Controls)
                {
                    CheckBox cb = UC.Controls["checkBox"] as CheckBox;
                    cb.Checked = false;
                }
            }
        }

        /// <summary>
        /// 上传选择项
        /// </summary>
        private void lbSubmit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Checks first that the server can be reached. Records are processed in dictionary
            // order, and failed ones stay checked and stay in the list for the next attempt.
            if (!NetworkUtil.getInstance().IsInternetAlive(MyApplication.CustomizeInfo.ServerUrl))
            {
                MessageBox.Show("无法连接到服务器，确定网络连接正常！");
                return;
            }
            if (this.checkNo < 1)
            {
                MessageBox.Show("请选择要上传的保单!", "提示");
                return;
            }
            this.progressBar1.Visible = true;
            // Each checked record adds one to the progress bar, so the bar ends at checkNo.
            progressBar1.Maximum = checkNo;
            progressBar1.Value = 0;
            tempID = "";
            foreach (KeyValuePair<string, CacheInfo> info in list)
            {
                if (info.Value.Checked)
                {
                    string id = info.Value.ID;
                    Label lb = plView.Controls[id].Controls["lb"] as Label;
                    progressBar1.Value += 1;
                    submit(id, info.Value.Data, info.Value.Html, info.Value.Ext, lb);
                }
            }
            progressBar1.Visible = false;
            // Removal waits until after the loop because changing a Dictionary while enumerating
            // it throws InvalidOperationException.
            foreach (string t in tempID.TrimEnd(';').Split(';'))
            {
                list.Remove(t);
                plView.Controls.Remove(plView.Controls[t]);
                plView.Height = 26 * list.Count;
                plView.Refresh();
            }
        }

        /// <summary>
        /// 删除勾选项
        /// </summary>
        private void lbDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The height uses total − c while the loop runs, because `list` shrinks only
            // afterwards; for example, 5 rows with 2 checked give 104 after the second removal.
            // Removing a row control does not fire CheckedChanged, so checkNo is lowered by hand.
            if (checkNo < 1)
            {
                MessageBox.Show("请选择要删除的保单!", "提示");
                return;
            }
            DialogResult r = MessageBox.Show("确定删除?", "提示", MessageBoxButtons.YesNo);
            if (r == DialogResult.Yes)
            {
                int c = 0;
                int total = list.Count;
                tempID = "";
                foreach (KeyValuePair<string, CacheInfo> info in list)
                {
                    if (info.Value.Checked)
                    {
                        c++;
                        string id = info.Key;
                        plView.Controls.Remove(plView.Controls[id]);
                        plView.Height = 26 * (total - c);
                        plView.Refresh();
                        tempID += id + ";";
                    }
                }
                foreach (string t in tempID.TrimEnd(';').Split(';'))
                {
                    list.Remove(t);
                }
                checkNo -= c;
            }
        }

        /// <summary>
        /// 异常状态信息上报
        /// </summary>
        private void lb_click(object sender, string id)
        {
            // Turns the status text into a reason; for example, "上传失败,点击查看详情\n\nmsg" becomes
            // "上传失败:\nmsg". The record's Html, Data, Ext and PolicyNo are bundled, with headers
            // between them, for the error window.
            Label lb = sender as Label;
            CacheInfo data=list[id];
            string reason = lb.Text.Replace(",点击查看详情\n", ":");
            new ErrorWin(reason)
            {
                CompanyName = data.Name,
                Data = "\r\n=====数据=====\r\n======HTML=====\r\n" + data.Html + "\r\n======DATA=====\r\n" + data.Data
                       + "\r\n=====附加信息=====\r\n" + data.Ext + "\r\n=====保单号=====\r\n" + data.PolicyNo
            }.ShowDialog();
        }

        /// <summary>
        /// 批量录入关闭窗口事件
        /// </summary>
        private void SubmitAllWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the list, which includes edits and has uploaded or deleted records removed,
            // before the opener's callback runs.
            data.Save(list);
            Handler();    //携带保存方法
        }

        /// <summary>
        /// Copies the chosen salesman into selectedExt. The helper fields fall back to the salesman
        /// himself unless both helpSaleNo and helpSaleName are non-empty. SaleMan takes the combo
        /// text, which after a search is "name-salesmanNo-deptName".
        /// </summary>
        private void cbMan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (smanlist != null && smanlist.Count > 0)
            {
                int nIndex = this.cbMan.SelectedIndex;
                if (nIndex < 0 || nIndex >= smanlist.Count)
                    return;
                SalesManInfo salesCur = smanlist[nIndex];
                if(salesCur!=null)
                {
                    selectedExt.salesManNo = salesCur.salesmanNo;
                    selectedExt.salesManName = salesCur.name;
                    selectedExt.salesManId = salesCur.salesmanId;
                    if(salesCur.helpSaleNo!=null && salesCur.helpSaleNo.Length>0 && salesCur.helpSaleName!=null && salesCur.helpSaleName.Length > 0)
                    {
                        selectedExt.helpSaleNo = salesCur.helpSaleNo;
                        selectedExt.helpSaleName = salesCur.helpSaleName;
                    }
                    else
                    {
                        selectedExt.helpSaleNo = salesCur.salesmanNo;
                        selectedExt.helpSaleName = salesCur.name;
                    }
                    list[selectedId].SaleMan = this.cbMan.Text;
                }
            }
        }

        /// <summary>
        /// Enter searches salesmen by the typed text within the company code and fills cbMan in the
        /// same order as smanlist. Selecting index 0 fires SelectedIndexChanged, which applies the
        /// first match at once. Exceptions are only written to the console.
        /// </summary>
        private void cbMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    if (!NetworkUtil.getInstance().IsInternetAlive(MyApplication.CustomizeInfo.ServerUrl))
                    {
                        MessageBoxAuto.Show("网络不通，确定网络连接正常！");
                        return;
                    }
                    string sMan = cbMan.Text.ToString();
                    if (sMan == null || sMan.Length <= 0)
                        return;
                    this.UseWaitCursor = true;
                    CompClientServiceImplService webService = new CompClientServiceImplService();

                    //普通的web请求
                    webService.Proxy = new System.Net.WebProxy();
                    webService.Url = MyApplication.CustomizeInfo.ServerUrl;
                    commonResponse isOk = webService.getSalesManInfos(MyApplication.CustomizeInfo.CompCode, sMan);
                    // The wait cursor is cleared before the response is handled; the catch below
                    // clears it as well when the call throws.
                    this.UseWaitCursor = false;
                    if (isOk != null)
                    {
                        if (isOk.reposecode == 1)
                        {
                            string rstStr = isOk.data;
                            if (rstStr != null && rstStr.Length > 0)
                            {
                                this.cbMan.Items.Clear();
                                List<SalesManInfo> rstlist = JsonUtil.paserSalesManInfoList(rstStr);
                                foreach (SalesManInfo sInfo in rstlist)
                                {
                                    var itemdata = sInfo.name + "-" + sInfo.salesmanNo + "-" + sInfo.deptName;
                                    this.cbMan.Items.Add(itemdata);
                                }
                                smanlist = rstlist;
                                cbMan.SelectedIndex = 0;
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    this.UseWaitCursor = false;
                    Console.WriteLine(exp.StackTrace);
                }
            }
        }

        /// <summary>
        /// Opens the list only when there is more than one match, since a single match was already
        /// applied by the KeyDown handler.
        /// </summary>
        private void cbMan_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.cbMan.Items.Count > 1 && e.KeyCode == Keys.Enter)
                this.cbMan.DroppedDown = true;
        }

        /// <summary>
        /// The salesman ID passed here reflects the latest cbMan choice, because
        /// cbMan_SelectedIndexChanged writes it into selectedExt.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            getInsuranceList(selectedExt.companyId.ToString(), selectedExt.channelId.ToString(), selectedExt.salesManId.ToString(), selectedExt.insuranceType);
        }

        /// <summary>
        /// Runs only when CurInsCompInfo is set. The combo and the product list are cleared before
        /// the call so that old indices cannot map to stale products. A null or unparsable response
        /// throws and is reported in the catch.
        /// </summary>
        private void getInsuranceList(string compId, string channelId, string manId, string type)
        {
            if (MyApplication.CurInsCompInfo != null)
            {
                if (!NetworkUtil.getInstance().IsInternetAlive(MyApplication.CustomizeInfo.ServerUrl))
                {
                    MessageBoxAuto.Show("网络不通，确定网络连接正常！");
                    return;
                }
                this.cbItem.Text = "";
                this.cbItem.Items.Clear();
                if (this.insProduct != null)
                    this.insProduct.Clear();
                CompClientServiceImplService webService = new CompClientServiceImplService();
                //普通的web请求
                webService.Proxy = new System.Net.WebProxy();
                webService.Url = MyApplication.CustomizeInfo.ServerUrl;
                try
                {
                    commonResponse response = webService.getInsuranceList(compId, channelId, manId, type);
                    this.insProduct = JsonUtil.paserInsurItem(response.data);
                    foreach (InsurItem item in this.insProduct)
                        this.cbItem.Items.Add(item.itemName);
                    if (insProduct.Count == 0)
                        MessageBox.Show("请在业务平台中设置保险产品");
                    else
                        this.cbItem.DroppedDown = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("获取保险产品信息失败" + ex.Message);
                }
            }
        }

        /// <summary>
        /// The combo index maps into insProduct because both were filled in the same loop.
        /// </summary>
        private void cbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.insProduct != null && this.insProduct.Count > 0)
            {
                 int nIndex = this.cbMan.SelectedIndex;
                 if (cbItem.SelectedIndex < 0 || cbItem.SelectedIndex >= this.insProduct.Count)
                     return;
                 selectedExt.itemId = this.insProduct[cbItem.SelectedIndex].itemId;
                 list[selectedId].ItemName = this.cbItem.Text;
            }
        }

        /// <summary>
        /// Still serializes selectedExt into Ext, so salesman and product choices already applied
        /// by the combo handlers are kept. Only the text box and insurance type edits are dropped,
        /// and the row's status label is left as it was.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            list[selectedId].Ext = JsonConvert.SerializeObject(selectedExt);
            pl.Visible = false;
            plView.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It hooks Load and FormClosing, starts pl hidden and cbItem/btSearch
        /// disabled, and lists cbTpye's items so that indices 0 and 1 match the stored
        /// insuranceType.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubmitWin_All));
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.cbAllSelect = new System.Windows.Forms.CheckBox();
            this.lbSubmit = new System.Windows.Forms.LinkLabel();
            this.lbDelete = new System.Windows.Forms.LinkLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.plView = new System.Windows.Forms.FlowLayoutPanel();
            this.pl = new System.Windows.Forms.Panel();
            this.btSearch = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.cbItem = new System.Windows.Forms.ComboBox();
            this.cbMan = new System.Windows.Forms.ComboBox();
            this.cbTpye = new System.Windows.Forms.ComboBox();
            this.tbBc = new System.Windows.Forms.TextBox();
            this.tbFp = new System.Windows.Forms.TextBox();
            this.tbYs = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pl.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbAllSelect
            // 
            this.cbAllSelect.AutoSize = true;
            this.cbAllSelect.Location = new System.Drawing.Point(20, 66);
            this.cbAllSelect.Name = "cbAllSelect";
            this.cbAllSelect.Size = new System.Drawing.Size(15, 14);
            this.cbAllSelect.TabIndex = 3;
            this.cbAllSelect.UseVisualStyleBackColor = true;
            this.cbAllSelect.CheckedChanged += new System.EventHandler(this.cbAllSelect_CheckedChanged);
            // 
            // lbSubmit
            // 
            this.lbSubmit.ActiveLinkColor = System.Drawing.Color.DarkGray;
            this.lbSubmit.AutoSize = true;
            this.lbSubmit.Location = new System.Drawing.Point(18, 43);
            this.lbSubmit.Name = "lbSubmit";
            this.lbSubmit.Size = new System.Drawing.Size(29, 12);
            this.lbSubmit.TabIndex = 3;
            this.lbSubmit.TabStop = true;
            this.lbSubmit.Text = "上传";
            this.lbSubmit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSubmit_LinkClicked);
            // 
            // lbDelete
            // 
            this.lbDelete.ActiveLinkColor = System.Drawing.Color.DarkGray;
            this.lbDelete.AutoSize = true;
            this.lbDelete.Location = new System.Drawing.Point(53, 43);
            this.lbDelete.Name = "lbDelete";
            this.lbDelete.Size = new System.Drawing.Size(29, 12);
            this.lbDelete.TabIndex = 4;
            this.lbDelete.TabStop = true;
            this.lbDelete.Text = "删除";
            this.lbDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbDelete_LinkClicked);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(560, 66);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(138, 14);
            this.progressBar1.TabIndex = 5;
            this.progressBar1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "保险公司";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "/保单号";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(323, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "保存时间";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(532, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "状态";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(21)))), ((int)(((byte)(21)))));
            this.label9.Location = new System.Drawing.Point(147, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "投保单";
            // 
            // plView
            // 
            this.plView.Location = new System.Drawing.Point(0, 0);
            this.plView.Name = "plView";
            this.plView.Size = new System.Drawing.Size(665, 30);
            this.plView.TabIndex = 13;
            // 
            // pl
            // 
            this.pl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pl.Controls.Add(this.btSearch);
            this.pl.Controls.Add(this.btCancel);
            this.pl.Controls.Add(this.btOK);
            this.pl.Controls.Add(this.cbItem);
            this.pl.Controls.Add(this.cbMan);
            this.pl.Controls.Add(this.cbTpye);
            this.pl.Controls.Add(this.tbBc);
            this.pl.Controls.Add(this.tbFp);
            this.pl.Controls.Add(this.tbYs);
            this.pl.Controls.Add(this.label16);
            this.pl.Controls.Add(this.label15);
            this.pl.Controls.Add(this.label14);
            this.pl.Controls.Add(this.label13);
            this.pl.Controls.Add(this.label12);
            this.pl.Controls.Add(this.label11);
            this.pl.Location = new System.Drawing.Point(165, 122);
            this.pl.Name = "pl";
            this.pl.Size = new System.Drawing.Size(372, 248);
            this.pl.TabIndex = 14;
            this.pl.Visible = false;
            // 
            // btSearch
            // 
            this.btSearch.Enabled = false;
            this.btSearch.FlatAppearance.BorderColor = System.Drawing.Color.DodgerBlue;
            this.btSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSearch.Location = new System.Drawing.Point(304, 171);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(44, 23);
            this.btSearch.TabIndex = 7;
            this.btSearch.Text = "搜索";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // btCancel
            // 
            this.btCancel.FlatAppearance.BorderColor = System.Drawing.Color.DodgerBlue;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(223, 213);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.FlatAppearance.BorderColor = System.Drawing.Color.DodgerBlue;
            this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOK.Location = new System.Drawing.Point(83, 213);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 5;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // cbItem
            // 
            this.cbItem.Enabled = false;
            this.cbItem.FormattingEnabled = true;
            this.cbItem.Location = new System.Drawing.Point(83, 171);
            this.cbItem.Name = "cbItem";
            this.cbItem.Size = new System.Drawing.Size(215, 20);
            this.cbItem.TabIndex = 4;
            this.cbItem.SelectedIndexChanged += new System.EventHandler(this.cbItem_SelectedIndexChanged);
            // 
            // cbMan
            // 
            this.cbMan.FormattingEnabled = true;
            this.cbMan.Location = new System.Drawing.Point(83, 140);
            this.cbMan.Name = "cbMan";
            this.cbMan.Size = new System.Drawing.Size(264, 20);
            this.cbMan.TabIndex = 4;
            this.cbMan.SelectedIndexChanged += new System.EventHandler(this.cbMan_SelectedIndexChanged);
            this.cbMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbMan_KeyDown);
            this.cbMan.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbMan_KeyUp);
            // 
            // cbTpye
            // 
            this.cbTpye.FormattingEnabled = true;
            this.cbTpye.Items.AddRange(new object[] {
            "商业",
            "交强"});
            this.cbTpye.Location = new System.Drawing.Point(83, 109);
            this.cbTpye.Name = "cbTpye";
            this.cbTpye.Size = new System.Drawing.Size(121, 20);
            this.cbTpye.TabIndex = 4;
            // 
            // tbBc
            // 
            this.tbBc.Location = new System.Drawing.Point(83, 77);
            this.tbBc.Name = "tbBc";
            this.tbBc.Size = new System.Drawing.Size(121, 21);
            this.tbBc.TabIndex = 3;
            // 
            // tbFp
            // 
            this.tbFp.Location = new System.Drawing.Point(83, 45);
            this.tbFp.Name = "tbFp";
            this.tbFp.Size = new System.Drawing.Size(121, 21);
            this.tbFp.TabIndex = 3;
            // 
            // tbYs
            // 
            this.tbYs.Location = new System.Drawing.Point(83, 13);
            this.tbYs.Name = "tbYs";
            this.tbYs.Size = new System.Drawing.Size(121, 21);
            this.tbYs.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(19, 172);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 2;
            this.label16.Text = "保险产品";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(31, 141);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "业务员";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(43, 110);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "险别";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(1, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "保卡/标志号";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(31, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "发票号";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(31, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "印刷号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(470, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "操作";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel4.AutoScroll = true;
            this.panel4.Controls.Add(this.plView);
            this.panel4.Location = new System.Drawing.Point(20, 83);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(695, 380);
            this.panel4.TabIndex = 15;
            // 
            // SubmitWin_All
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 489);
            this.Controls.Add(this.pl);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbAllSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbDelete);
            this.Controls.Add(this.lbSubmit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SubmitWin_All";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量上传";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubmitAllWin_FormClosing);
            this.Load += new System.EventHandler(this.SubmitAllWin_Load);
            this.pl.ResumeLayout(false);
            this.pl.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
