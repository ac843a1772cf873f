using System;
using System.Windows.Forms;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    /// <summary>
    /// 批量上传：the salesman and product for every checked row of 查询. Rows imported from Excel
    /// carry their salesman's alias, so they need no salesman here.
    /// </summary>
    public class SubmitWinForCatch : SalesManSelect
    {
        private readonly string clientCode;
        public bool isExcelImport { get; set; }
        public bool IsAll { get; set; }
        public string Select_Dept { get; set; }
        public InsCompInfo compInfo { get; set; }

        /// <summary>
        /// The upload's extra information, in with the insurer's, out with the choice.
        /// </summary>
        public BaoDanInfoExt BaoDanInfoExt
        {
            get { return Ext; }
            set { Ext = value; }
        }

        public SubmitWinForCatch(string clientCode)
        {
            this.clientCode = clientCode;
            InitializeComponent();
        }

        private void SubmitWinForCatch_Load(object sender, EventArgs e)
        {
            lbItem.Visible = cbItem.Visible = btSearch.Visible = compInfo.ItemMatchType == "1";
            lbHint.Text = isExcelImport ? "导入的保单按表中业务员上传" : "所选保单均以此业务员上传";
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (!isExcelImport && !CheckChoice(compInfo.ItemMatchType)) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lbMan = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.lbHint = new System.Windows.Forms.Label();
            this.btOK = new ZXCL.WinFormUI.ZButton();
            this.btCancel = new ZXCL.WinFormUI.ZButton();
            this.SuspendLayout();
            this.lbMan.Text = "业务员:";
            this.lbMan.Location = new System.Drawing.Point(16, 23);
            this.lbMan.Size = new System.Drawing.Size(70, 16);
            this.cbMan.Location = new System.Drawing.Point(90, 20);
            this.cbMan.Size = new System.Drawing.Size(230, 21);
            this.lbItem.Text = "保险产品:";
            this.lbItem.Location = new System.Drawing.Point(16, 53);
            this.lbItem.Size = new System.Drawing.Size(70, 16);
            this.cbItem.Location = new System.Drawing.Point(90, 50);
            this.cbItem.Size = new System.Drawing.Size(160, 21);
            this.btSearch.Location = new System.Drawing.Point(260, 49);
            this.btSearch.Size = new System.Drawing.Size(60, 23);
            this.lbHint.Location = new System.Drawing.Point(16, 85);
            this.lbHint.Size = new System.Drawing.Size(300, 16);
            this.btOK.Location = new System.Drawing.Point(150, 110);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(80, 26);
            this.btOK.Text = "确定";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(240, 110);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 26);
            this.btCancel.Text = "取消";
            this.ClientSize = new System.Drawing.Size(340, 150);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbMan, this.cbMan, this.lbItem, this.cbItem, this.btSearch, this.lbHint, this.btOK, this.btCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubmitWinForCatch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量上传";
            this.Load += new System.EventHandler(this.SubmitWinForCatch_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbMan;
        private System.Windows.Forms.Label lbItem;
        private System.Windows.Forms.Label lbHint;
        private ZXCL.WinFormUI.ZButton btOK;
        private ZXCL.WinFormUI.ZButton btCancel;
    }
}
