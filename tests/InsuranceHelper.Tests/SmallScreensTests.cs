using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using InsuranceHelper.Database;
using Microsoft.Win32;
using Xunit;

namespace InsuranceHelper.Tests
{
    public class SmallScreensTests
    {
        [Fact]
        public void HelpWin_ShowsTheHelpFileOfTheInsurerOrThePrompt()
        {
            var saved = MyApplication.CurInsCompInfo;
            try
            {
                string dir = Path.Combine(Util.Path.GetDllPath(), "help");
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "ya.txt"), "第一步 查询\n温馨提示 先登录", Encoding.GetEncoding("GB2312"));
                MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = "ya" };
                using (var win = new HelpWin())
                {
                    win.Show();
                    var text = UI.Find<RichTextBox>(win, "rtbHelpText");
                    Assert.Equal("第一步 查询\n温馨提示 先登录\n", text.Text);
                    Assert.Equal("永安使用帮助", UI.Find<Label>(win, "lbCompanyName").Text);
                    text.Select(text.Text.IndexOf("温馨提示"), 1);
                    Assert.True(text.SelectionFont.Bold);
                    Assert.Equal(11, text.SelectionFont.Size);
                }
                MyApplication.CurInsCompInfo = null;
                using (var win = new HelpWin())
                {
                    win.Show();
                    Assert.Contains("切换公司", UI.Find<RichTextBox>(win, "rtbHelpText").Text);
                }
            }
            finally { MyApplication.CurInsCompInfo = saved; }
        }

        [Fact]
        public void ErrorWin_SavesTheReportWithMessageAndData()
        {
            string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".txt");
            bool closed = false;
            using (var win = new ErrorWin("上传失败: 超时") { Data = "session-data", CompanyName = "永安", HD_Close = () => closed = true })
            {
                win.Show();
                using (UI.AnswerFileDialog(file))
                {
                    try { UI.Invoke(win, "lbSaveError_LinkClicked", null, null); }
                    catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { }
                }
                string report = File.ReadAllText(file, Encoding.UTF8);
                Assert.Contains("上传失败: 超时", report);
                Assert.Contains("session-data", report);
                Assert.Contains("永安工号与密码", report);
                Assert.True(closed);
            }
        }

        [Fact]
        public void BrowserSelect_ListsARegisteredBrowserAndReturnsItsPath()
        {
            const string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";
            using (var k = Registry.LocalMachine.CreateSubKey(key)) k.SetValue("", "/opt/chrome/chrome");
            try
            {
                using (var win = new BrowserSelect())
                {
                    win.Show();
                    var combo = UI.Find<ZXCL.WinFormUI.ZComboBox>(win, "zComboBox1");
                    var item = combo.Items.Cast<ComboxItem>().Single(i => i.Value == "/opt/chrome/chrome");
                    combo.SelectedItem = item;
                    UI.Find<ZXCL.WinFormUI.ZButton>(win, "zButton1").PerformClick();
                    Assert.Equal(DialogResult.OK, win.DialogResult);
                    Assert.Equal("/opt/chrome/chrome", win.Result);
                }
            }
            finally { Registry.LocalMachine.DeleteSubKeyTree(key, false); }
        }

        [Fact]
        public void About_ShowsTheVersion()
        {
            using (var win = new About("1.2.3.4"))
            {
                win.Show();
                Assert.Equal("1.2.3.4", UI.Find<Label>(win, "label4").Text);
            }
        }
    }
}
