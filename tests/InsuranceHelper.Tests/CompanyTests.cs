using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InsuranceHelper.Database;
using Xunit;

namespace InsuranceHelper.Tests
{
    public class CompanyTests
    {
        /// <summary>
        /// A CompanySelector with its controls, found before it shows (its loaders change the form
        /// from their own threads), closed at the end as the agent would, which ends its loaders.
        /// </summary>
        sealed class Selector : IDisposable
        {
            public CompanySelector Form;
            public ListBoxEx Companies, Channels;
            public Label Status;
            public Button Ok;

            /// <summary>
            /// Opens the window and waits for the companies and the first one's channels. Under
            /// Mono the channels' load that the window starts inside its companies' load is now
            /// and then lost, or the window fails to show; the agent then opens it again, and so
            /// does this.
            /// </summary>
            public Selector(string url, bool waitForLists = true)
            {
                for (int attempt = 1; ; attempt++)
                {
                    Form = new CompanySelector("1", "07101", url);
                    Companies = UI.Find<ListBoxEx>(Form, "companyListBox");
                    Channels = UI.Find<ListBoxEx>(Form, "channelListBox");
                    Status = UI.Find<Label>(Form, "lbStatus");
                    Ok = UI.Find<Button>(Form, "btnOk");
                    try
                    {
                        Form.Show();
                    }
                    catch (NullReferenceException) when (attempt < 3)
                    {
                        // Mono's LinkLabel can fail to take the focus while the loader changes
                        // the form from its thread; the agent opens the window again
                        Dispose();
                        continue;
                    }
                    if (!waitForLists) return;
                    DateTime end = DateTime.Now.AddSeconds(4);
                    UI.Pump(() => Companies.Items.Count > 0 && Channels.Items.Count > 0 || DateTime.Now > end);
                    if (Channels.Items.Count > 0 || attempt == 3) break;
                    Dispose();
                }
                Xunit.Assert.True(Channels.Items.Count > 0, "no channels: " + Status.Text);
                UI.Settle();
            }

            public void Dispose() { UI.Settle(); Form.Close(); Form.Dispose(); }
        }

        [Fact]
        public void CompanySelector_ListsCompaniesAndYieldsTheChosenAddress()
        {
            File.Delete(Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Insurance").FullName + @"\default.ini");
            using (var sel = new Selector(Platform.Url))
            {
                var companies = sel.Companies.Items.Cast<ListBoxItemEx>().Select(i => i.Text);
                Assert.Equal(new[] { "永安保险", "安诚保险", "大地保险", "紫金保险", "国元保险", "锦泰保险" }, companies);
                Assert.Equal("永安直销", ((ListBoxItemEx)sel.Channels.Items[0]).Text);
                // two addresses: the agent picks the second and keeps it as the default
                using (UI.Answer(f =>
                {
                    var url = f as UrlSelect;
                    if (url == null) return false;
                    Assert.Equal(2, url.comboBox.Items.Count);
                    url.comboBox.SelectedIndex = 1;
                    UI.Find<CheckBox>(url, "cbSave").Checked = true;
                    UI.Find<Button>(url, "btnOk").PerformClick();
                    return true;
                }))
                    sel.Ok.PerformClick();
                Assert.Equal(DialogResult.OK, sel.Form.DialogResult);
                Assert.Equal("5002", sel.Form.InsCompInfo.UrlId);
                Assert.Equal("ya", sel.Form.InsCompInfo.ClientCode);
                Assert.Equal(new[] { "9003" }, sel.Form.InsCompInfo.UserPwdList.Select(a => a.AccountID));
            }
            // the saved default address is used without asking, though the first address has two accounts
            using (var sel = new Selector(Platform.Url))
            {
                sel.Ok.PerformClick();
                Assert.Equal("5002", sel.Form.InsCompInfo.UrlId);
                Assert.Equal(new[] { "9003" }, sel.Form.InsCompInfo.UserPwdList.Select(a => a.AccountID));
            }
        }

        [Fact]
        public void CompanySelector_CompanyWithoutChannelsShowsItsMessageAndKeepsOkOff()
        {
            using (var sel = new Selector(Platform.Url))
            {
                sel.Companies.SelectedIndex = 5;
                UI.Pump(() => sel.Channels.Items.Count == 0 && sel.Status.Text.StartsWith("渠道获取为空"));
                Assert.False(sel.Ok.Enabled);
                // a company with channels after it can be chosen again
                sel.Companies.SelectedIndex = 3;
                UI.Pump(() => sel.Channels.Items.Count == 1);
                Assert.True(sel.Ok.Enabled);
                Assert.False(UI.Find<FlowLayoutPanel>(sel.Form, "plStatus").Visible);
            }
        }

        [Fact]
        public void CompanySelector_ShowsThePlatformsMessageWhenItIsDown()
        {
            using (var sel = new Selector("http://127.0.0.1:1/none", false))
            {
                UI.Pump(() => sel.Status.Text.StartsWith("连接业务平台失败"));
                Assert.False(sel.Ok.Enabled);
            }
            // 刷新 after a load asks the platform again, and finds it down
            int port = Servers.FreePort();
            var platform = new PlatformServer.Program(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform-data.json"));
            platform.Start();
            using (var sel = new Selector("http://127.0.0.1:" + port + "/compClientService"))
            {
                platform.Stop();
                UI.Invoke(sel.Form, "lbRefresh_LinkClicked", sel.Form, null);
                UI.Pump(() => sel.Status.Text.StartsWith("连接业务平台失败"));
                Assert.Empty(sel.Companies.Items);
                Assert.False(sel.Ok.Enabled);
            }
        }

        static InsCompInfo TwoAccounts()
        {
            return new InsCompInfo
            {
                ClientCode = "ya", UrlId = "5001",
                UserPwdList = new System.Collections.Generic.List<AccountInfo>
                {
                    new AccountInfo { AccountID = "9001", AccountName = "永安一号", UserName = "ya001" },
                    new AccountInfo { AccountID = "9002", AccountName = "永安二号", UserName = "ya002" }
                }
            };
        }

        [Fact]
        public void AccountMng_SelectReturnsThePickedAccountAndRemembersIt()
        {
            var saved = MyApplication.CurInsCompInfo;
            try
            {
                ConfigTests.RestartDefaultConfig();
                MyApplication.UserInfo = new ManInfo { manNo = "t-acc" };
                MyApplication.CustomizeInfo = new Customize { ServerUrl = Platform.Url };
                MyApplication.CurInsCompInfo = TwoAccounts();
                using (var mng = new AccountMng("select"))
                {
                    mng.Show();
                    var list = UI.Find<ListBox>(mng, "ListBox");
                    Assert.Equal(new object[] { "永安一号", "永安二号" }, list.Items.Cast<object>());
                    using (UI.AnswerMessageBox("OK"))
                        UI.Find<CheckBox>(mng, "zCheckBox1").Checked = true;
                    list.SelectedIndex = 1;
                    Assert.Equal(DialogResult.OK, mng.DialogResult);
                    Assert.Equal("9002", mng.AccountInfo.AccountID);
                }
                ConfigTests.RestartDefaultConfig();
                Assert.Equal("9002", new DefaultConfig("t-acc").GetDefaultAccountId("5001"));
            }
            finally { MyApplication.CurInsCompInfo = saved; }
        }

        [Fact]
        public void AccountUpdate_AddsAnAccountToTheList()
        {
            var saved = MyApplication.CurInsCompInfo;
            try
            {
                MyApplication.CurInsCompInfo = TwoAccounts();
                bool handled = false;
                using (var win = new AccountUpdate("add") { Handler = () => handled = true })
                {
                    win.Show();
                    using (UI.AnswerMessageBox("OK"))
                        UI.Find<Button>(win, "btnOk").PerformClick();
                    Assert.Equal(2, MyApplication.CurInsCompInfo.UserPwdList.Count);
                    UI.Find<TextBox>(win, "tbAccountName").Text = "永安三号";
                    UI.Find<TextBox>(win, "tbUserName").Text = "ya009";
                    UI.Find<Button>(win, "btnOk").PerformClick();
                }
                Assert.True(handled);
                Assert.Equal("ya009", MyApplication.CurInsCompInfo.UserPwdList[2].UserName);
            }
            finally { MyApplication.CurInsCompInfo = saved; }
        }
    }
}
