using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using InsuranceHelper.Database;
using System.Threading.Tasks;
using System.Net;
using InsuranceHelper.webReferences;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    public partial class AccountMng : ZForm
    {
        private bool isSave;
        public Database.AccountInfo AccountInfo{ get; set;}
        private String type="select";
        public AccountMng()
        {
            InitializeComponent();
        }

        public AccountMng(string type)
        {
            InitializeComponent();
            this.type = type;
        }

        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A click ends the dialog only in "select" mode. In "update" mode the selection just
            // marks the account that the modify button will edit.
            if (this.type == "select" && this.ListBox.SelectedIndex > -1)
            {
                // The list box index is used directly as the position in UserPwdList. Every fill
                // of the list adds items in UserPwdList order, so the two stay aligned.
                AccountInfo info = MyApplication.CurInsCompInfo.UserPwdList[this.ListBox.SelectedIndex];
                this.AccountInfo = info;
                if (this.isSave)
                {
                    // The default account is stored per user number and keyed by the insurer's
                    // UrlId. It is written only after the user confirms the checkbox prompt.
                    DefaultConfig conf = new DefaultConfig(MyApplication.UserInfo.manNo);
                    conf.SetDefaultAccount(MyApplication.CurInsCompInfo.UrlId, info.AccountID);
                    conf.Save();               
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void SearchMan_Load(object sender, EventArgs e)
        {
            this.Addto.Visible = MyApplication.CustomizeInfo.IsTest;
            List<AccountInfo> userList = MyApplication.CurInsCompInfo.UserPwdList;
            
            // Only this client gets the live session check. Every other client shows plain account
            // names.
            if (MyApplication.CurInsCompInfo.ClientCode == "xzbtf")
            {
                int userCount = userList.Count;
                // With no accounts this returns before the title, buttons and checkbox below are
                // set up.
                if (userCount == 0)
                {
                    return;
                }
                // The list stays hidden until every account's status is known, so no partial list
                // is shown.
                ListBox.Visible = false;
                Task[] task = new Task[userCount];
                foreach (var var in userList)
                {
                    var info = var;
                    // The index fixes which task slot and which UserPwdList entry this account
                    // owns. Each task writes only its own entry.
                    var index = userList.IndexOf(var);
                    Task tasks = Task.Factory.StartNew(() =>
                    {
                        string session = getSesson(info.AccountID);
                        userList[index].Session = session;
                        if (getHttp(session))
                        {
                            userList[index].Display = info.AccountName + " - " + info.UserName + " (在线)";
                        }
                        else
                        {
                            userList[index].Display = info.AccountName + " - " + info.UserName + " (未登录)";
                        }
                    });
                    task[index] = tasks;
                }
                // The wait runs on a separate thread so the Load handler returns and the window
                // stays responsive. Invoke moves the list fill back onto the UI thread.
                var threads = new System.Threading.Thread(() =>
                {
                    Task.WaitAll(task);
                    this.Invoke(new Action(() =>
                    {
                        // Items are added in UserPwdList order so that the selection index still
                        // maps to the right account.
                        foreach (var var in userList)
                        {
                            ListBox.Items.Add(var.Display);
                        }
                        ListBox.Visible = true;
                    }));
                });
                threads.Start();
            }
            else
            {
                foreach (var var in userList)
                {
                    ListBox.Items.Add(var.AccountName);
                }
            }
            // This is the Win32 show command 4, which shows the window without activating it.
            WindowsApi.ShowWindow(this.Handle, 4); 
            // "update" turns the window into account management. Any other type is treated as
            // selection.
            if (this.type == "update")
            {
                this.Text = "账户管理";
                this.modify.Visible = true;
                this.Addto.Visible = true;
                this.zCheckBox1.Visible = false;
            }
            else
            {
                this.Text = "请选择账户";
                this.Addto.Visible = false;
                this.modify.Visible = false;
                this.zCheckBox1.Visible = true;
            }

        }

        //WebClient带Cookie访问指定网页
        private string WebclientGet(string url, string cookie = "", string encoding = "utf-8")
        {
            using (WebClient client = new WebClient())
            {
                client.Proxy = new WebProxy();
                if (!string.IsNullOrEmpty(cookie))
                {
                    // The header is passed as a single "Name:value" string.
                    client.Headers.Add("Cookie:" + cookie);
                }
                byte[] buffer = client.DownloadData(url);
                client.Dispose();
                string html = System.Text.Encoding.GetEncoding(encoding).GetString(buffer);
                return html;
            }
        }

        //判断之前登录的用户是否过期
        private bool getHttp(string session)
        {
            // The session cookie is checked against this page of the insurer's system.
            string wxzUrl = "https://icar.epicc.com.cn:8443/icar/saaUserPower/uKey.do";
            try
            {
                string response = get(wxzUrl, session);
                // A login prompt in the response means the stored session is no longer valid. Any
                // request error is also reported as not logged in.
                if (response.Contains("uKey登录"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string getSesson(string accId)
        {
            CompClientServiceImplService service = new CompClientServiceImplService();
            service.Proxy = new WebProxy();
            service.Url = MyApplication.CustomizeInfo.ServerUrl;
            string sesson = "";
            // The server is tried up to three times. If all three attempts throw, an empty session
            // is returned.
            try
            {
                sesson = service.getSessionInfo(accId).data;
            }
            catch (Exception)
            {
                try
                {
                    sesson = service.getSessionInfo(accId).data;
                }
                catch (Exception)
                {
                    try
                    {
                        sesson = service.getSessionInfo(accId).data;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            service.Dispose();
            return sesson;
        }

        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Addto_Click(object sender, EventArgs e)
        {
            this.Hide();
            var updateFm = new AccountUpdate("add");
            // When the add window finishes, this window is shown again and the list is rebuilt
            // from UserPwdList with names only.
            updateFm.Handler = () =>
                {
                    this.ListBox.Items.Clear();
                    this.Show();
                    foreach (var var in MyApplication.CurInsCompInfo.UserPwdList)
                    {
                        this.ListBox.Items.Add(var.AccountName);
                    }
                };
            updateFm.Show();
        }

        private void modify_Click(object sender, EventArgs e)
        {
            if (this.ListBox.SelectedIndex < 0)
            {
                MessageBox.Show("请选择要修改的账户","提示");
                return;
            }
            this.Hide();
            var updateFm = new AccountUpdate();
            updateFm.User = MyApplication.CurInsCompInfo.UserPwdList[this.ListBox.SelectedIndex];
            // Same rebuild as after adding, so edited names appear and the indexes still match
            // UserPwdList.
            updateFm.Handler = () =>
            {
                this.Show();
                this.ListBox.Items.Clear();
                foreach (var var in MyApplication.CurInsCompInfo.UserPwdList)
                {
                    this.ListBox.Items.Add(var.AccountName);
                }
            };
            updateFm.Show();
        }

        private void zCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.zCheckBox1.Checked)
            {
                DialogResult dr = MessageBox.Show("如果您长期只会用到其中一个账户, 请勾选\r\n\r\n如果涉及到多账号切换, 则不勾选\r\n\r\n勾选后想还原, 请到设置中点击\"重置偏好\"\r\n\r\n是否继续?", "提示", MessageBoxButtons.OKCancel);
                // Cancelling the prompt unchecks the box, so the choice is not saved.
                if (dr != DialogResult.OK)
                {
                    this.zCheckBox1.Checked = false;
                }
                else
                {
                    this.isSave = true;
                }
            }
        }

        private string get(string url, string cookie)
        {
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项    
                Method = "get",
                Cookie = cookie,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ResultType = ResultType.String,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy
            };
            //请求的返回值对象
            HttpResult result = http.GetHtml(item);
            ////返回Html 
            string strHtml = result.Html;
            return strHtml;
        }
    }
}
