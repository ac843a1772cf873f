using System;
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper.UI
{
    /// <summary>
    /// 导入excel：download the sheet template, or import a filled sheet into 查询.
    /// </summary>
    public class ImportForm : ZForm
    {
        private readonly Select select;

        public ImportForm(Select select)
        {
            this.select = select;
            InitializeComponent();
        }

        private void btTemplate_Click(object sender, EventArgs e)
        {
            select.createAndOpenExcel();
        }

        private void btImport_Click(object sender, EventArgs e)
        {
            Close();
            select.importExcel();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btTemplate = new ZXCL.WinFormUI.ZButton();
            this.btImport = new ZXCL.WinFormUI.ZButton();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Size = new System.Drawing.Size(300, 36);
            this.label1.Text = "请先下载模板, 按模板填写业务员和保单信息(最多50行), 再导入。";
            this.btTemplate.Location = new System.Drawing.Point(40, 60);
            this.btTemplate.Name = "btTemplate";
            this.btTemplate.Size = new System.Drawing.Size(110, 28);
            this.btTemplate.Text = "下载模板";
            this.btTemplate.Click += new System.EventHandler(this.btTemplate_Click);
            this.btImport.Location = new System.Drawing.Point(180, 60);
            this.btImport.Name = "btImport";
            this.btImport.Size = new System.Drawing.Size(110, 28);
            this.btImport.Text = "导入";
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            this.ClientSize = new System.Drawing.Size(330, 105);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.btTemplate, this.btImport });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入excel";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private ZXCL.WinFormUI.ZButton btTemplate;
        private ZXCL.WinFormUI.ZButton btImport;
    }
}
