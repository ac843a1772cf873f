using System;
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    /// <summary>
    /// 选择网址：the agent picks one of a channel's addresses, and may keep it as the default.
    /// </summary>
    public class UrlSelect : ZForm
    {
        public int Index { get; set; }
        public bool IsSave { get; set; }

        public UrlSelect()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ComboxItem item = comboBox.SelectedItem as ComboxItem;
            if (item == null)
            {
                MessageBox.Show("请选择网址", "提示");
                return;
            }
            Index = int.Parse(item.Value);
            IsSave = cbSave.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.cbSave = new System.Windows.Forms.CheckBox();
            this.btnOk = new ZXCL.WinFormUI.ZButton();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Location = new System.Drawing.Point(20, 20);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(260, 20);
            // 
            // cbSave
            // 
            this.cbSave.AutoSize = true;
            this.cbSave.Location = new System.Drawing.Point(20, 56);
            this.cbSave.Name = "cbSave";
            this.cbSave.Text = "设为默认网址";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(200, 52);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // UrlSelect
            // 
            this.ClientSize = new System.Drawing.Size(300, 96);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.cbSave);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UrlSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择网址";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.CheckBox cbSave;
        private ZXCL.WinFormUI.ZButton btnOk;
    }
}
