using System;
using System.Drawing;
using System.Windows.Forms;
using mshtml;

namespace InsuranceHelper
{
    /// <summary>
    /// 主窗口：承载保险公司网站，并打开各个功能窗口。
    /// </summary>
    public class MainWin : Form
    {
        public MainWin()
        {
            InitializeComponent();
            this.Icon = MyApplication.MyIcon;
            btnHelp.Click += (s, e) => new HelpWin().ShowDialog(this);
            btnAbout.Click += (s, e) => new About(Application.ProductVersion).ShowDialog(this);
            btnCompany.Click += (s, e) => ChangeCompany();
            btnAccount.Click += (s, e) => new AccountMng("update").Show(this);
            btnCache.Click += (s, e) =>
            {
                btnCache.Enabled = false;
                new SubmitWin_All { Handler = () => btnCache.Enabled = true }.Show(this);
            };
            btnHelp.Enabled = btnAbout.Enabled = btnCompany.Enabled = btnCache.Enabled = true;
            btnSelect.Click += (s, e) => new Select { Host = BaoDanGetter.getCurCompanyHostAddr(Doc.url), Doc = Doc }.Show(this);
            browser.DocumentComplete += (s, e) => OnDocumentComplete();
            browser.ObjectForScripting = new MyExtension(this);
            MyApplication.GetCookieHandler = url => browser.GetCookie(url);
        }

        /// <summary>
        /// The page loaded in the browser; 查询 works on it.
        /// </summary>
        public HTMLDocument Doc { get; private set; }

        /// <summary>
        /// On each loaded page: lay out for the insurer and add its upload buttons.
        /// </summary>
        private void OnDocumentComplete()
        {
            Doc = browser.Document as HTMLDocument;
            MyApplication.currHostUrl = new Uri(browser.LocationURL).GetLeftPart(UriPartial.Authority);
            DisplayUI.OnProcessCompanyUI(Doc);
            SubmitHelper.OnDocumentComplete(Doc);
            Doc.parentWindow.execScript("window.myExtension = window.external;", "JScript");
            btnSelect.Enabled = true;
        }

        /// <summary>
        /// 切换公司：the agent picks the insurer, channel and address, then the account when the
        /// address has several and none is remembered.
        /// </summary>
        private void ChangeCompany()
        {
            var selector = new CompanySelector(MyApplication.UserInfo.manId.ToString(), MyApplication.CustomizeInfo.CompCode, MyApplication.CustomizeInfo.ServerUrl);
            if (selector.ShowDialog(this) != DialogResult.OK || selector.InsCompInfo == null) return;
            Database.InsCompInfo info = selector.InsCompInfo;
            MyApplication.CurInsCompInfo = info;
            CompanyConfig.Instance.UpdateConfig(MyApplication.CustomizeInfo, info);
            string remembered = new DefaultConfig(MyApplication.UserInfo.manNo).GetDefaultAccountId(info.UrlId);
            Database.AccountInfo account = info.UserPwdList.Find(a => a.AccountID == remembered);
            if (account == null && info.UserPwdList.Count > 1)
            {
                var mng = new AccountMng("select");
                if (mng.ShowDialog(this) == DialogResult.OK) account = mng.AccountInfo;
            }
            info.AccountInfo = account;
            lbCompany.Text = info.CompName + " - " + info.ChannelName + (info.AccountInfo != null ? " - " + info.AccountInfo.AccountName : "");
            btnAccount.Enabled = true;
            browser.Navigate(info.CompUrl);
        }

        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCompany = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCache = new System.Windows.Forms.Button();
            this.btnAccount = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.lbCompany = new System.Windows.Forms.Label();
            this.browser = new AxSHDocVw.AxWebBrowser();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Controls.AddRange(new Control[] { this.btnCompany, this.btnSelect, this.btnCache, this.btnAccount, this.btnHelp, this.btnAbout, this.lbCompany });
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Height = 34;
            this.toolBar.Name = "toolBar";
            // 
            // buttons
            // 
            this.btnCompany.Text = "切换公司";
            this.btnCompany.Name = "btnCompany";
            this.btnSelect.Text = "查询";
            this.btnSelect.Name = "btnSelect";
            this.btnCache.Text = "缓存上传";
            this.btnCache.Name = "btnCache";
            this.btnAccount.Text = "账号管理";
            this.btnAccount.Name = "btnAccount";
            this.btnHelp.Text = "帮助";
            this.btnHelp.Name = "btnHelp";
            this.btnAbout.Text = "关于";
            this.btnAbout.Name = "btnAbout";
            foreach (Button b in new[] { btnCompany, btnSelect, btnCache, btnAccount, btnHelp, btnAbout })
            {
                b.Size = new System.Drawing.Size(80, 26);
                b.Enabled = false;
            }
            // 
            // lbCompany
            // 
            this.lbCompany.AutoSize = true;
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lbCompany.Text = "未选择保险公司";
            // 
            // browser
            // 
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Name = "browser";
            // 
            // MainWin
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.browser);
            this.Controls.Add(this.toolBar);
            this.Name = "MainWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保险应用服务平台";
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel toolBar;
        public System.Windows.Forms.Button btnCompany;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnCache;
        public System.Windows.Forms.Button btnAccount;
        public System.Windows.Forms.Button btnHelp;
        public System.Windows.Forms.Button btnAbout;
        public System.Windows.Forms.Label lbCompany;
        public AxSHDocVw.AxWebBrowser browser;
    }
}
