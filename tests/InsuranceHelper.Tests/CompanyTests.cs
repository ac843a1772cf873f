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
        /// <summary>Closes (as the agent would, ending its loaders) rather than only disposing.</summary>
        sealed class Closing : IDisposable
        {
            public readonly CompanySelector Form;
            public Closing(CompanySelector form) { Form = form; }
            public void Dispose() { Form.Close(); Form.Dispose(); }
        }

        static CompanySelector OpenSelector()
        {
            var sel = new CompanySelector("1", "07101", Platform.Url);
            sel.Show();
            UI.Pump(() => UI.Find<ListBoxEx>(sel, "companyListBox").Items.Count > 0 && UI.Find<ListBoxEx>(sel, "channelListBox").Items.Count > 0);
            return sel;
        }

        [Fact]
        public void CompanySelector_ListsCompaniesAndYieldsTheChosenAddress()
        {
            File.Delete(Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Insurance").FullName + @"\default.ini");
            using (var closing = new Closing(OpenSelector()))
            {
                var sel = closing.Form;
                var companies = UI.Find<ListBoxEx>(sel, "companyListBox").Items.Cast<ListBoxItemEx>().Select(i => i.Text);
                Assert.Equal(new[] { "永安保险", "安诚保险", "大地保险", "紫金保险", "国元保险", "锦泰保险" }, companies);
                Assert.Equal("永安直销", ((ListBoxItemEx)UI.Find<ListBoxEx>(sel, "channelListBox").Items[0]).Text);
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
                    UI.Find<Button>(sel, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, sel.DialogResult);
                Assert.Equal("5002", sel.InsCompInfo.UrlId);
                Assert.Equal("ya", sel.InsCompInfo.ClientCode);
                Assert.Equal(new[] { "9003" }, sel.InsCompInfo.UserPwdList.Select(a => a.AccountID));
            }
            // the saved default address is used without asking, though the first address has two accounts
            using (var closing = new Closing(OpenSelector()))
            {
                var sel = closing.Form;
                UI.Find<Button>(sel, "btnOk").PerformClick();
                Assert.Equal("5002", sel.InsCompInfo.UrlId);
                Assert.Equal(new[] { "9003" }, sel.InsCompInfo.UserPwdList.Select(a => a.AccountID));
            }
        }

        [Fact]
        public void CompanySelector_CompanyWithoutChannelsShowsItsMessageAndKeepsOkOff()
        {
            using (var closing = new Closing(OpenSelector()))
            {
                var sel = closing.Form;
                UI.Find<ListBoxEx>(sel, "companyListBox").SelectedIndex = 5;
                UI.Pump(() => UI.Find<ListBoxEx>(sel, "channelListBox").Items.Count == 0 && UI.Find<Label>(sel, "lbStatus").Text.StartsWith("渠道获取为空"));
                Assert.False(UI.Find<Button>(sel, "btnOk").Enabled);
            }
        }

        [Fact]
        public void CompanySelector_ShowsThePlatformsMessageWhenItIsDown()
        {
            using (var closing = new Closing(new CompanySelector("1", "07101", "http://127.0.0.1:1/none")))
            {
                var sel = closing.Form;
                sel.Show();
                UI.Pump(() => UI.Find<Label>(sel, "lbStatus").Text.StartsWith("连接业务平台失败"));
                Assert.False(UI.Find<Button>(sel, "btnOk").Enabled);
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
