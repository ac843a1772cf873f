using System;
using System.Drawing;
using System.Windows.Forms;
using InsuranceHelper.Database;
using InsuranceHelper.webReferences;
using mshtml;
using Newtonsoft.Json;
using static InsuranceHelper.Util.Constant;

namespace InsuranceHelper
{
    /// <summary>
    /// 保单上传：one policy of the loaded page goes to the platform with its salesman and product.
    /// When the platform can't be reached, the record is kept in the local cache for 缓存上传.
    /// </summary>
    public class SubmitWinNew : SalesManSelect
    {
        public string TouBaoNo { get; set; }
        public string BaoDanNo { get; set; }
        /// <summary>"0" 商业险, "1" 交强险.</summary>
        public string InsuranceType { get; set; }
        /// <summary>The page the policy is taken from.</summary>
        public HTMLDocument Document { get; set; }
        public string host { get; set; }
        public string Select_Dept { get; set; }
        /// <summary>印刷流水号 from the print page.</summary>
        public string PrintNo { get; set; }
        /// <summary>Runs when the window closes.</summary>
        public Action Handler { get; set; }
        /// <summary>True while an upload is under way.</summary>
        public bool IsWaiting { get; private set; }

        public SubmitWinNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Draws the agent's eye to the window while it is busy.
        /// </summary>
        public void BorderFlash()
        {
            Activate();
            Color normal = BackColor;
            int ticks = 0;
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                BackColor = ++ticks % 2 == 1 ? Color.MistyRose : normal;
                if (ticks >= 6) { timer.Stop(); timer.Dispose(); BackColor = normal; }
            };
            timer.Start();
        }

        private void SubmitWinNew_Load(object sender, EventArgs e)
        {
            CompanyConfig config = CompanyConfig.Instance;
            lbTouBao.Text = config.TouBaoDanName + ":";
            lbTouBao.Visible = tbTouBao.Visible = config.ShowTouBaoDanNo;
            lbBaoDan.Visible = tbBaoDan.Visible = config.ShowBaoDanNo;
            tbTouBao.Text = TouBaoNo;
            tbBaoDan.Text = BaoDanNo;
            tbYs.Text = PrintNo;
            InsCompInfo comp = MyApplication.CurInsCompInfo;
            lbItem.Visible = cbItem.Visible = btSearch.Visible = comp.ItemMatchType == "1";
            Text = "上传保单 - " + comp.CompName;
            Customize customize = MyApplication.CustomizeInfo;
            ManInfo man = MyApplication.UserInfo;
            Ext = new BaoDanInfoExt
            {
                compCode = customize.CompCode, userId = man.manId, userName = man.name, deptId = man.deptId, selectDept = Select_Dept,
                qdyId = man.manId.ToString(), qdyName = man.name, ddyId = man.manId.ToString(), ddyName = man.name,
                companyName = comp.CompName, companyId = comp.CompId, clientCode = comp.ClientCode == "lpa" ? "pa" : comp.ClientCode,
                channelId = comp.ChannelId, channelName = comp.ChannelName, UrlId = comp.UrlId, dealer = ""
            };
            cbType.SelectedIndex = InsuranceType == "0" ? 0 : InsuranceType == "1" ? 1 : -1;
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Ext.insuranceType = cbType.SelectedIndex.ToString();
        }

        private void btSubmit_Click(object sender, EventArgs e)
        {
            if (cbType.SelectedIndex < 0)
            {
                MessageBox.Show("请选择险种", "提示");
                return;
            }
            string type = cbType.SelectedIndex.ToString();
            TouBaoNo = tbTouBao.Text.Trim();
            BaoDanNo = tbBaoDan.Text.Trim();
            if (!BaoDanChoicJudgment.BaoDanChoicJudg(TouBaoNo, BaoDanNo, type))
            {
                MessageBox.Show("单号与所选险种不符, 请核对后再上传", "提示");
                return;
            }
            if (!CheckChoice(MyApplication.CurInsCompInfo.ItemMatchType)) return;
            Ext.printNo = tbYs.Text.Trim();
            Ext.fpNo = tbFp.Text.Trim();
            Ext.standNo = tbBc.Text.Trim();
            IsWaiting = true;
            btSubmit.Enabled = false;
            try
            {
                Show("正在获取保单数据...", Color.Black);
                var param = new BaoDanGetter.Param { ToubaodanNo = TouBaoNo, BaodanNo = BaoDanNo, InsuranceType = type };
                string html = BaoDanGetter.getBaodanWebData(DataFlags.DATA_TYPE_HTML, Document, param);
                string data = BaoDanGetter.getBaodanWebData(DataFlags.DATA_TYPE_DATA, Document, param);
                if (string.IsNullOrEmpty(html) && string.IsNullOrEmpty(data))
                {
                    Show("未获取到保单数据, 请检查登录状态", Color.Red);
                    return;
                }
                string ext = JsonConvert.SerializeObject(Ext);
                if (!NetworkUtil.getInstance().IsInternetAlive(MyApplication.CustomizeInfo.ServerUrl))
                {
                    Keep(data, html, ext);
                    return;
                }
                Show("正在上传...", Color.Black);
                commonResponse response;
                try
                {
                    using (var service = Service()) response = service.save(data, html, ext);
                }
                catch (Exception)
                {
                    Keep(data, html, ext);
                    return;
                }
                if (response != null && response.reposecode == 1)
                    Show("成功", Color.Green);
                else if (response != null && response.message != null && response.message.Contains("重复提交"))
                    Show("重复提交", Color.Red);
                else
                    Show(response == null ? "失败" : response.message, Color.Red);
            }
            finally
            {
                IsWaiting = false;
                btSubmit.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the record in the salesman's local cache, to be uploaded from 缓存上传.
        /// </summary>
        private void Keep(string data, string html, string ext)
        {
            new CacheData(MyApplication.UserInfo.manNo).Add(new CacheInfo
            {
                ID = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Name = MyApplication.CurInsCompInfo.CompName,
                PolicyNo = BaoDanNo,
                TouPolicyNo = TouBaoNo,
                Data = data,
                Html = html,
                Ext = ext,
                SaleMan = cbMan.Text,
                ItemName = cbItem.Text,
                ItemMatchType = MyApplication.CurInsCompInfo.ItemMatchType
            });
            Show("业务平台连接失败, 已保存到本地缓存, 可在\"缓存上传\"中上传", Color.Red);
        }

        private void Show(string text, Color color)
        {
            lbStatus.Text = text;
            lbStatus.ForeColor = color;
            Application.DoEvents();
        }

        private void SubmitWinNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Handler != null) Handler();
        }

        private void InitializeComponent()
        {
            this.lbTouBao = new System.Windows.Forms.Label();
            this.lbBaoDan = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.tbTouBao = new System.Windows.Forms.TextBox();
            this.tbBaoDan = new System.Windows.Forms.TextBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.tbYs = new System.Windows.Forms.TextBox();
            this.tbFp = new System.Windows.Forms.TextBox();
            this.tbBc = new System.Windows.Forms.TextBox();
            this.btSubmit = new ZXCL.WinFormUI.ZButton();
            this.lbStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            string[] captions = { "", "保单号:", "险种:", "印刷号:", "发票号:", "标志号:", "业务员:", "保险产品:" };
            for (int i = 0; i < captions.Length; i++)
            {
                var label = i == 0 ? this.lbTouBao : i == 1 ? this.lbBaoDan : i == 7 ? this.lbItem : new System.Windows.Forms.Label();
                label.Text = captions[i];
                label.Location = new System.Drawing.Point(16, 23 + 30 * i);
                label.Size = new System.Drawing.Size(80, 16);
                this.Controls.Add(label);
            }
            Control[] inputs = { this.tbTouBao, this.tbBaoDan, this.cbType, this.tbYs, this.tbFp, this.tbBc, this.cbMan, this.cbItem };
            string[] names = { "tbTouBao", "tbBaoDan", "cbType", "tbYs", "tbFp", "tbBc", "cbMan", "cbItem" };
            for (int i = 0; i < inputs.Length; i++)
            {
                inputs[i].Name = names[i];
                inputs[i].Location = new System.Drawing.Point(100, 20 + 30 * i);
                inputs[i].Size = new System.Drawing.Size(i == 7 ? 160 : 230, 21);
                this.Controls.Add(inputs[i]);
            }
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] { "商业险", "交强险" });
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            this.btSearch.Location = new System.Drawing.Point(270, 229);
            this.btSearch.Size = new System.Drawing.Size(60, 23);
            this.Controls.Add(this.btSearch);
            // 
            // btSubmit
            // 
            this.btSubmit.Location = new System.Drawing.Point(250, 265);
            this.btSubmit.Name = "btSubmit";
            this.btSubmit.Size = new System.Drawing.Size(80, 28);
            this.btSubmit.Text = "提交";
            this.btSubmit.Click += new System.EventHandler(this.btSubmit_Click);
            this.Controls.Add(this.btSubmit);
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(16, 300);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(320, 40);
            this.Controls.Add(this.lbStatus);
            // 
            // SubmitWinNew
            // 
            this.ClientSize = new System.Drawing.Size(350, 345);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SubmitWinNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "上传保单";
            this.Load += new System.EventHandler(this.SubmitWinNew_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SubmitWinNew_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTouBao;
        private System.Windows.Forms.Label lbBaoDan;
        private System.Windows.Forms.Label lbItem;
        private System.Windows.Forms.TextBox tbTouBao;
        private System.Windows.Forms.TextBox tbBaoDan;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.TextBox tbYs;
        private System.Windows.Forms.TextBox tbFp;
        private System.Windows.Forms.TextBox tbBc;
        private ZXCL.WinFormUI.ZButton btSubmit;
        private System.Windows.Forms.Label lbStatus;
    }
}
