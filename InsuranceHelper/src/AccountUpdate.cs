using System;
using System.Windows.Forms;
using InsuranceHelper.Database;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    /// <summary>
    /// 添加/修改账户：edits one account of the current address's account list.
    /// </summary>
    public class AccountUpdate : ZForm
    {
        /// <summary>
        /// Runs when the window closes, so the opener can rebuild its list.
        /// </summary>
        public Action Handler { get; set; }

        private AccountInfo user;
        /// <summary>
        /// The account to edit; unset when adding.
        /// </summary>
        public AccountInfo User
        {
            get { return user; }
            set
            {
                user = value;
                tbAccountName.Text = value.AccountName;
                tbUserName.Text = value.UserName;
                tbPassword.Text = value.Password;
            }
        }

        private string type = "update";

        public AccountUpdate()
        {
            InitializeComponent();
            this.Text = "修改账户";
        }

        public AccountUpdate(string type) : this()
        {
            this.type = type;
            this.Text = "添加账户";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbAccountName.Text.Trim()) || string.IsNullOrEmpty(tbUserName.Text.Trim()))
            {
                MessageBox.Show("请输入账户名称和用户名", "提示");
                return;
            }
            if (type == "add")
            {
                user = new AccountInfo();
                MyApplication.CurInsCompInfo.UserPwdList.Add(user);
            }
            user.AccountName = tbAccountName.Text.Trim();
            user.UserName = tbUserName.Text.Trim();
            user.Password = tbPassword.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AccountUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Handler != null) Handler();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbAccountName = new System.Windows.Forms.TextBox();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new ZXCL.WinFormUI.ZButton();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "账户名称：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Text = "用户名：";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 83);
            this.label3.Text = "密码：";
            // 
            // text boxes
            // 
            this.tbAccountName.Location = new System.Drawing.Point(100, 20);
            this.tbAccountName.Name = "tbAccountName";
            this.tbAccountName.Size = new System.Drawing.Size(180, 21);
            this.tbUserName.Location = new System.Drawing.Point(100, 50);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(180, 21);
            this.tbPassword.Location = new System.Drawing.Point(100, 80);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(180, 21);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(200, 115);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AccountUpdate
            // 
            this.ClientSize = new System.Drawing.Size(300, 156);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.tbAccountName, this.tbUserName, this.tbPassword, this.btnOk });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AccountUpdate_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbAccountName;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.TextBox tbPassword;
        private ZXCL.WinFormUI.ZButton btnOk;
    }
}
