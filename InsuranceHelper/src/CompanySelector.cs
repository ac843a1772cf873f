/*
 * Lets the user pick an insurance company and one of its channels, then builds an InsCompInfo with
 * URL, proxy and account data and closes with DialogResult OK. On Load, a background thread
 * fetches the company-and-channel list from the web service, unless the caller preset
 * CompAndChannelResponse, and then calls onInitCompInfoCb on the UI thread to fill the company
 * list. Choosing a company copies its channelList into chlResponses and refills the channel list
 * through a second thread that calls back to the UI thread. btnOk_Click reads the shared fields
 * curSelectedComp, curSelectedChannel and chlResponses. When a channel has several distinct URL
 * entries, a per-channel default is read from or saved to an ini file under LocalApplicationData,
 * and the restore link deletes that file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using InsuranceHelper.WebReference;
using System.Drawing;
using System.Data;
using InsuranceHelper.Database;
using System.IO;

namespace InsuranceHelper
{
    public partial class CompanySelector : Form
    {
        // 缓存当前选中的保险公司
        int curSelectedComp = 0;
        // 保险公司选中的渠道
        int curSelectedChannel = 0;
        // 保险公司列表渲染线程
        Thread thread_getCompany = null;
        // 渠道列表渲染线程
        Thread thread_getChannel = null;
        // 保险公司渠道列表
        InsuranceHelper.WebReference.channelResponse[] chlResponses;

        /// <summary>
        /// Holds the company list with each company's channels. A caller can fill it before the
        /// form loads, and then onLoadCompInfoList skips the download. Refresh sets it to null.
        /// </summary>
        public InsuranceHelper.WebReference.compAndChannelResponse[] CompAndChannelResponse { get; set; }
        private String manId;
        private String compCode;
        private String serviceUrl;

        /// <summary>
        /// The dialog's result. Only btnOk_Click sets it, just before returning OK, and refresh
        /// resets it to null.
        /// </summary>
        public Database.InsCompInfo InsCompInfo { get; set; }

        /// <summary>
        /// manId, compCode and serviceUrl are kept only for the download in onLoadCompInfoList.
        /// </summary>
        public CompanySelector(String manId, String compCode, String serviceUrl)
        {
            InitializeComponent();
            this.manId = manId;
            this.compCode = compCode;
            this.serviceUrl = serviceUrl;
            // onLoadCompInfoList runs on a worker thread and sets plStatus, btnOk and lbStatus
            // directly. With this switched off, WinForms does not throw its cross-thread exception
            // for those calls.
            CheckForIllegalCrossThreadCalls = false;
            this.Icon = MyApplication.MyIcon;
        }

        private void CompanySelector_Load(object sender, EventArgs e)
        {
            // Loading runs off the UI thread so the form can paint its status panel while the web
            // request blocks. IsBackground means this thread does not keep the process alive on
            // exit.
            thread_getCompany = new Thread(new ThreadStart(onLoadCompInfoList));
            thread_getCompany.IsBackground = true;
            thread_getCompany.Start();
        }

        #region 业务应用服务调用,订阅获取保险公司信息
        /// <summary>
        /// Runs on thread_getCompany. OK stays disabled until a list is available, so btnOk_Click
        /// never runs against a null CompAndChannelResponse from this path.
        /// </summary>
        private void onLoadCompInfoList()
        {
            plStatus.Visible = true;
            btnOk.Enabled = false;
            lbStatus.Text = "加载中...";
            // 调用web服务, 同步请求保险公司信息
            if (CompAndChannelResponse == null || CompAndChannelResponse.Length == 0)
            {
                // This runs only when no list was preset or the last one came back empty. Refresh
                // clears CompAndChannelResponse, so it always downloads the list again.
                WebServiceUtil util = new WebServiceUtil(serviceUrl);
                // A null result means the request failed. The panel stays visible with the
                // service's message, OK stays disabled and the list is never built. An empty array
                // is not treated as failure and goes on to onInitCompInfoCb.
                CompAndChannelResponse = util.DownloadInsCompanyInfo(manId, compCode);
                if (CompAndChannelResponse == null)
                {
                    lbStatus.Text = util.ReturnMsg;
                    return;
                }
            }
            plStatus.Visible = false;
            btnOk.Enabled = true;
            // Invoke runs the list building on the UI thread and blocks this worker until it
            // finishes.
            this.Invoke(new Action(() => onInitCompInfoCb()));
        }

        // 初始化保险公司信息
        private void onInitCompInfoCb()
        {
            // The company list is rebuilt in the same order as CompAndChannelResponse, so list
            // index i always refers to array element i. companyList_SelectedIndexChanged and
            // btnOk_Click both depend on that.
            try
            {
                companyListBox.Items.Clear();
                for (int i = 0; i < CompAndChannelResponse.Length; i++)
                {
                    string iconCode = CompAndChannelResponse[i].iconCode;
                    // This fallback image stays for any iconCode that no case below matches, null
                    // included.
                    Bitmap icon = Properties.Resources.ins_error;
                    // Some codes share an image: "hndd" and "dd" both give ins_dd, "hncx" and "hn"
                    // both give ins_hn, and "zscx" and "zs" both give ins_zs.
                    switch (iconCode)
                    {
                        case "zbtf":
                            icon = Properties.Resources.ins_zb;
                            break;
                        case "gsc":
                            icon = Properties.Resources.ins_gsc;
                            break;
                        case "ht":
                            icon = Properties.Resources.ins_ht;
                            break;
                        case "yd":
                            icon = Properties.Resources.ins_yd;
                            break;
                        case "ya":
                            icon = Properties.Resources.ins_ya;
                            break;
                        case "dd":
                            icon = Properties.Resources.ins_dd;
                            break;
                        case "zy":
                            icon = Properties.Resources.ins_zy;
                            break;
                        case "zj":
                            icon = Properties.Resources.ins_zj;
                            break;
                        case "zhlh":
                            icon = Properties.Resources.ins_zhlh;
                            break;
                        case "yc":
                            icon = Properties.Resources.ins_yc;
                            break;
                        case "jt":
                            icon = Properties.Resources.ins_jt;
                            break;
                        case "ha":
                            icon = Properties.Resources.ins_ha;
                            break;
                        case "astp":
                            icon = Properties.Resources.ins_astp;
                            break;
                        case "tp":
                            icon = Properties.Resources.ins_tp;
                            break;
                        case "pa":
                            icon = Properties.Resources.ins_pa;
                            break;
                        case "tpy":
                            icon = Properties.Resources.ins_tpy;
                            break;
                        case "hndd":
                            icon = Properties.Resources.ins_dd;
                            break;
                        case "ma":
                            icon = Properties.Resources.ins_ma;
                            break;
                        case "yg":
                            icon = Properties.Resources.ins_yg;
                            break;
                        case "fdcx":
                            icon = Properties.Resources.ins_fdcx;
                            break;
                        case "bh":
                            icon = Properties.Resources.ins_bh;
                            break;
                        case "xd":
                            icon = Properties.Resources.ins_xd;
                            break;
                        case "ts":
                            icon = Properties.Resources.ins_ts;
                            break;
                        case "am":
                            icon = Properties.Resources.ins_am;
                            break;
                        case "xa":
                            icon = Properties.Resources.ins_xa;
                            break;
                        case "lb":
                            icon = Properties.Resources.ins_lb;
                            break;
                        case "hh":
                            icon = Properties.Resources.ins_hh;
                            break;
                        case "ah":
                            icon = Properties.Resources.ins_ah;
                            break;
                        case "ca":
                            icon = Properties.Resources.ins_ca;
                            break;
                        case "ct":
                            icon = Properties.Resources.ins_ct;
                            break;
                        case "db":
                            icon = Properties.Resources.ins_db;
                            break;
                        case "ta":
                            icon = Properties.Resources.ins_ta;
                            break;
                        case "zc":
                            icon = Properties.Resources.ins_zc;
                            break;
                        case "dh":
                            icon = Properties.Resources.ins_dh;
                            break;
                        case "gt":
                            icon = Properties.Resources.ins_gt;
                            break;
                        case "gy":
                            icon = Properties.Resources.ins_gy;
                            break;
                        case "zm":
                            icon = Properties.Resources.ins_zm;
                            break;
                        case "ac":
                            icon = Properties.Resources.ins_ac;
                            break;
                        case "ab":
                            icon = Properties.Resources.ins_ab;
                            break;
                        case "cj":
                            icon = Properties.Resources.ins_cj;
                            break;
                        case "zf":
                            icon = Properties.Resources.ins_zf;
                            break;
                        case "zlcx":
                            icon = Properties.Resources.ins_zl;
                            break;
                        case "hncx":
                            icon = Properties.Resources.ins_hn;
                            break;
                        case "zscx":
                            icon = Properties.Resources.ins_zs;
                            break;
                        case "hn":
                            icon = Properties.Resources.ins_hn;
                            break;
                        case "zs":
                            icon = Properties.Resources.ins_zs;
                            break;
                    }
                    companyListBox.Items.Add(new ListBoxItemEx(CompAndChannelResponse[i].compName, icon));
                }
                // Selecting index 0 raises SelectedIndexChanged, which loads the first company's
                // channels. With an empty array this line throws and the empty catch swallows it,
                // so companyListBox stays hidden.
                companyListBox.SelectedIndex = 0;
                companyListBox.Visible = true;
                
            }
            catch (Exception)
            {
            }
        }
        #endregion

        // 保险公司切换事件
        private void companyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The index is stored before the checks, so a cleared selection leaves
                // curSelectedComp at -1.
                int selectedComp = companyListBox.SelectedIndex;
                curSelectedComp = selectedComp;
                if (selectedComp < 0) return;
                if (CompAndChannelResponse == null) return;
                // chlResponses is replaced before the new thread starts, so onInitChannelInfoCb
                // always reads the channels of the company just chosen.
                chlResponses = CompAndChannelResponse[selectedComp].channelList;

                if (thread_getChannel != null)
                {
                    // A channel thread still alive from an earlier selection is aborted. This
                    // keeps thread_getChannel as the only channel loader.
                    thread_getChannel.Abort();
                }
                thread_getChannel = new Thread(new ThreadStart(onLoadChannelList));
                thread_getChannel.IsBackground = true;
                thread_getChannel.Start();
            }
            catch (Exception ex)
            {
                // Failures from the lookup or from starting the thread show in the status label
                // and do not propagate.
                lbStatus.Text = "渠道加载异常:" + ex.Message;
            }
        }

        private void onLoadChannelList()
        {
            // The worker thread only marshals to the UI thread. All of the list work runs in
            // onInitChannelInfoCb on the UI thread.
            this.Invoke(new Action(() => onInitChannelInfoCb()));
        }
        private void onInitChannelInfoCb()
        {
            try
            {
                channelListBox.Items.Clear();

                // A company with no channels disables OK and shows the reason in the status panel.
                // The channel list stays empty. A company with channels hides it and enables OK.
                if (chlResponses == null || chlResponses.Length == 0)
                {
                    plStatus.Visible = true;
                    btnOk.Enabled = false;
                    lbStatus.Text = "渠道获取为空, 请点击刷新, 并检查业务平台后台设置";
                    return;
                }
                plStatus.Visible = false;
                btnOk.Enabled = true;

                for (int i = 0; i < chlResponses.Length; i++)
                {
                    // Channel items are built from text only, so their Img is null.
                    channelListBox.Items.Add(new ListBoxItemEx(chlResponses[i].channelName));
                }

                // Selecting the first channel raises channelList_SelectedIndexChanged, which sets
                // curSelectedChannel to 0 for each newly loaded company.
                channelListBox.SelectedIndex = 0;

            }
            catch
            { 
            }
            // This sits outside the try, so the channel list becomes visible even when it is empty
            // or an exception was swallowed.
            channelListBox.Visible = true;
        }

        // 渠道切换事件
        private void channelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is -1 when the list has no selection. btnOk_Click uses this value directly as
            // an index into chlResponses.
            int selectedChannel = channelListBox.SelectedIndex;
            curSelectedChannel = selectedChannel;
        }

        // 点击取消
        private void button2_Click(object sender, EventArgs e)
        {
            // DialogResult is not set here. btnCancel's designer DialogResult of Cancel is what
            // the caller sees, and InsCompInfo is not touched.
            Close();
        }

        // 点击确定
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The result combines the company at curSelectedComp with the channel at
            // curSelectedChannel. Both indexes follow the list order, which matches the response
            // arrays.
            InsuranceHelper.Database.InsCompInfo compinfo = new InsuranceHelper.Database.InsCompInfo();
            compinfo.CompId = CompAndChannelResponse[curSelectedComp].compId;
            compinfo.CompName = CompAndChannelResponse[curSelectedComp].compName;
            compinfo.HasBkNo = CompAndChannelResponse[curSelectedComp].hasBkNo;
            compinfo.HasBzNo = CompAndChannelResponse[curSelectedComp].hasBzNo;
            compinfo.HasFpNo = CompAndChannelResponse[curSelectedComp].hasFpNo;
            compinfo.HasYsNo = CompAndChannelResponse[curSelectedComp].hasYsNo;
            compinfo.ItemMatchType = CompAndChannelResponse[curSelectedComp].itemMatchType;
            compinfo.ChannelId = chlResponses[curSelectedChannel].channelId;
            compinfo.ChannelName = chlResponses[curSelectedChannel].channelName;
            insurDetailInfo[] details = chlResponses[curSelectedChannel].detail;
            if (details == null || details.Length == 0)
            {
                // With no detail rows there is no URL to choose. The form stays open so the user
                // can pick something else.
                MessageBox.Show("未配置保险公司网址, 请到保险应用服务平台/基础信息设置/保险公司管理, 选中该保险公司-->点击修改-->添加网址", "提示");
                return;
            }
            // Detail rows are grouped on all URL fields, so each distinct URL entry appears once
            // even when several account rows repeat it. For example, three rows with the same id,
            // name, urls, clientCode, proxy ip and port become one entry. Groups keep the order in
            // which they first appear.
            var query = from d in details 
                        group d by new { id = d.id, urlName = d.urlName, urls = d.compUrls, clientCode = d.clientCode, ip = d.proxyIp, port = d.port } into g 
                        select new { comp = g.Key };
                        
            var results = query.ToArray();
            int length = Enumerable.Count(results);
            if (length == 0) return;
            int index = 0;
            // A choice is needed only with two or more distinct entries. A single entry uses index
            // 0 without reading or writing the ini file.
            if (length > 1)
            {
                // TopMost is turned off before any UrlSelect dialog or message box opens from this
                // form.
                TopMost = false;
                // The ini file uses the channel id as its section, with keys defaultUrlId and
                // urlName. lkRestore_LinkClicked deletes the same file.
                string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Insurance\default.ini";
                StringBuilder urlid = new StringBuilder(255);
                StringBuilder urlname = new StringBuilder(255);
                // A missing file, section or key leaves the buffer as the "" default. The length
                // 255 matches the StringBuilder capacity.
                WindowsApi.GetPrivateProfileString(
                       compinfo.ChannelId.ToString(), "defaultUrlId", "", urlid, 255, defaultPath);
                WindowsApi.GetPrivateProfileString(
                       compinfo.ChannelId.ToString(), "urlName", "", urlname, 255, defaultPath);
                // A saved default is used only when both its id and its name still match an entry.
                // If the saved id matches nothing, index stays 0 and no dialog is shown.
                if (!string.IsNullOrEmpty(urlid.ToString()))
                {
                    var idQuery = results
                        .Select((d, i) => new { indexer = i, id = d.comp.id, urlName = d.comp.urlName })
                        .Where(w => w.id.ToString() == urlid.ToString()
                            && w.urlName == urlname.ToString());

                    if (Enumerable.Count(idQuery) > 0)
                    {
                        index = Enumerable.First(idQuery).indexer;
                    }
                }
                else
                {
                    // Without a saved default, the user picks from a combo box. Each item carries
                    // its position in results as its value.
                    UrlSelect sel = new UrlSelect();
                    for (int i = 0; i < length; i++)
                    {
                        sel.comboBox.Items.Add(new ComboxItem(results[i].comp.urlName, i.ToString()));
                    }
                    sel.ShowDialog();
                    // Cancelling the URL dialog returns without closing the selector or setting
                    // InsCompInfo.
                    if (sel.DialogResult != DialogResult.OK)
                    {
                        return;
                    }
                    index = sel.Index;

                    // With IsSave set, both keys are written, so later OKs for this channel take
                    // the saved-default branch and skip the dialog.
                    if (sel.IsSave)
                    {
                        WindowsApi.WritePrivateProfileString(
                            compinfo.ChannelId.ToString(), "defaultUrlId", results[index].comp.id, defaultPath);
                        WindowsApi.WritePrivateProfileString(
                            compinfo.ChannelId.ToString(), "urlName", results[index].comp.urlName, defaultPath);
                    }
                }
            }
            compinfo.CompUrl = results[index].comp.urls;
            compinfo.UrlId = results[index].comp.id;
            compinfo.ClientCode = results[index].comp.clientCode;
            
            string proxyIP = results[index].comp.ip;
            string port = results[index].comp.port;
            if (!string.IsNullOrEmpty(proxyIP) && !string.IsNullOrEmpty(port)) {
                if (MessageBox.Show("是否连接服务器VPN代理?\r\n\r\n如果本机本身能使用VPN, 请点击\"否\"", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    compinfo.Proxy = proxyIP + ":" + port;
                }
                else
                {
                    compinfo.Proxy = "";
                }
            }

            // Accounts are taken only from rows whose URL id matches the chosen entry, and rows
            // with an empty accId are skipped. Grouping on all account fields turns identical rows
            // into one account.
            var accquery = from d in details
                           where d.id == results[index].comp.id
                           && !string.IsNullOrEmpty(d.accId)
                        group d by new 
                        { 
                            accId = d.accId, accountName = d.accountName, username = d.username, password = d.password, macAddr = d.macAddr
                                   } into g 
                        select new { comp = g.Key };
            List<InsuranceHelper.Database.AccountInfo> accList = new List<InsuranceHelper.Database.AccountInfo>();
            foreach (var acc in accquery)
            {
                InsuranceHelper.Database.AccountInfo mdl = new InsuranceHelper.Database.AccountInfo();
                mdl.UserName = acc.comp.username;
                mdl.Password = acc.comp.password;
                mdl.MacAddress = acc.comp.macAddr;
                mdl.AccountName = acc.comp.accountName;
                mdl.AccountID = acc.comp.accId;
                accList.Add(mdl);
            }
            // This list is empty, not null, when the chosen URL has no account rows.
            compinfo.UserPwdList = accList;
            this.InsCompInfo = compinfo;
            // DialogResult is set before Close so the caller sees OK and can read InsCompInfo.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Both loading threads are aborted whenever the form closes, whether by OK, cancel or any
        /// other path.
        /// </summary>
        private void CompanySelectorForIE_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread_getChannel != null)
            {
                thread_getChannel.Abort();
            }
            if (thread_getCompany != null)
            {
                thread_getCompany.Abort();
            }
        }

        // 点击刷新
        private void lbRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Refresh stops both loaders before clearing, so neither one can fill a list after it
            // has been emptied.
            if (thread_getChannel != null)
            {
                thread_getChannel.Abort();
            }
            if (thread_getCompany != null)
            {
                thread_getCompany.Abort();
            }
            companyListBox.Items.Clear();
            channelListBox.Items.Clear();
            // Both InsCompInfo and the response are cleared, which makes the new thread download
            // the list again instead of reusing the old one.
            InsCompInfo = null;
            CompAndChannelResponse = null;

            thread_getCompany = new Thread(new ThreadStart(() => onLoadCompInfoList()));
            thread_getCompany.IsBackground = true;
            thread_getCompany.Start();
        }

        // 清除默认设置
        private void lkRestore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Deleting the file drops the saved default URL for every channel, not just the
            // current one. File.Delete does not treat a missing file as an error.
            string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Insurance\default.ini";
            if (MessageBox.Show("确认重置?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                File.Delete(defaultPath);
        }
    }

    /// <summary>
    /// 用来实现个性化checkListBox的二次封装
    /// 增加图片属性
    /// </summary>
    class ListBoxItemEx
    {
        /// <summary>
        /// ListBoxEx items hold display data only. Text is always set, Remarks only by the
        /// three-argument constructor, and Img is null when an item is built from text alone.
        /// </summary>
        public string Text { get; set; }
        public string Remarks { get; set; }
        public Bitmap Img { get; set; }
        public ListBoxItemEx(string txt, string bz, Bitmap img)
        {
            this.Text = txt;
            this.Remarks = bz;
            this.Img = img;
        }
        public ListBoxItemEx(string txt, Bitmap img)
        {
            this.Text = txt;
            this.Img = img;
        }
        public ListBoxItemEx(string txt)
        {
            this.Text = txt;
        }
    }


}
