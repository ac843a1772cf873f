using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace InsuranceHelper.Tests
{
    public class MainWinTests
    {
        [Fact]
        public void MainWindow_OpensWithItsButtons()
        {
            using (var win = new MainWin())
            {
                win.Show();
                Application.DoEvents();
                Assert.True(win.Visible);
                var texts = new[] { win.btnCompany, win.btnSelect, win.btnCache, win.btnAccount, win.btnHelp, win.btnAbout }.Select(b => b.Text);
                Assert.Equal(new[] { "切换公司", "查询", "缓存上传", "账号管理", "帮助", "关于" }, texts);
                win.Close();
            }
        }
    }
}
