using System;
using System.Linq;
using System.Windows.Forms;
using InsuranceHelper.Database;
using Xunit;

namespace InsuranceHelper.Tests
{
    /// <summary>缓存上传: the records that SubmitWinNew kept while the platform was down.</summary>
    public class CacheTests : IDisposable
    {
        readonly MainWin win = new MainWin();
        readonly string n = Guid.NewGuid().ToString("N").Substring(0, 6);

        public CacheTests()
        {
            MyApplication.UserInfo = new ManInfo { manNo = "t-cache-" + n, manId = 7, name = "张三", deptId = "10" };
            MyApplication.CustomizeInfo = new Customize { ServerUrl = Platform.Url, CompCode = "07101" };
            MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = "gy", CompId = "16", CompName = "国元保险", ChannelId = "1601", ItemMatchType = "0" };
            var cache = new CacheData(MyApplication.UserInfo.manNo);
            foreach (string id in new[] { "A", "B" })
            {
                cache.Add(new CacheInfo
                {
                    ID = "2026-12-14 10:00:0" + id, Name = "国元保险", PolicyNo = "P" + id + n, TouPolicyNo = "T" + id, Data = "data of P" + id + n, Html = "<html>P" + id + n + "</html>",
                    Ext = "{\"compCode\":\"07101\",\"clientCode\":\"gy\",\"companyId\":\"16\",\"channelId\":\"1601\",\"insuranceType\":\"0\",\"printNo\":\"\",\"fpNo\":\"\",\"standNo\":\"\"}",
                    SaleMan = "", ItemName = "", ItemMatchType = "0"
                });
            }
            win.Show();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != win).ToList()) f.Close();
            win.Close();
        }

        SubmitWin_All Open()
        {
            win.btnCache.PerformClick();
            return Application.OpenForms.OfType<SubmitWin_All>().Single();
        }

        static Control Row(SubmitWin_All all, string id)
        {
            return UI.Find<Panel>(all, "plView").Controls["2026-12-14 10:00:0" + id];
        }

        static void Edit(SubmitWin_All all, string id, string salesman, int type, string button = "btOK")
        {
            ((Button)Row(all, id).Controls["btn"]).PerformClick();
            var cbMan = UI.Find<ComboBox>(all, "cbMan");
            cbMan.Text = salesman;
            UI.Invoke(all, "cbMan_KeyDown", cbMan, new KeyEventArgs(Keys.Enter));
            UI.Find<ComboBox>(all, "cbTpye").SelectedIndex = type;
            UI.Find<Button>(all, button).PerformClick();
        }

        static void Upload(SubmitWin_All all)
        {
            UI.Invoke(UI.Find<LinkLabel>(all, "lbSubmit"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
        }

        [Fact]
        public void EditedRecordIsUploadedAndLeavesTheCache()
        {
            var all = Open();
            Assert.Equal("PA" + n, Row(all, "A").Controls["tbNo"].Text);
            Edit(all, "A", "李", 1);
            Assert.Equal("待上传", Row(all, "A").Controls["lb"].Text);
            ((CheckBox)Row(all, "A").Controls["checkBox"]).Checked = true;
            int saved = Platform.Server.Saved.Count;
            Upload(all);
            Assert.Null(Row(all, "A"));
            var record = Platform.Server.Saved.Last();
            Assert.Equal(saved + 1, Platform.Server.Saved.Count);
            Assert.Equal("data of PA" + n, record.Item1);
            Assert.Equal(new[] { "303", "1" }, new[] { (string)record.Item3["salesManId"], (string)record.Item3["insuranceType"] });
            all.Close();
            Assert.True(win.btnCache.Enabled);
            Assert.Equal(new[] { "PB" + n }, new CacheData(MyApplication.UserInfo.manNo).Read().Values.Select(r => r.PolicyNo));
        }

        [Fact]
        public void CancelledEditKeepsThePickedSalesmanOnly()
        {
            var all = Open();
            Edit(all, "A", "李", 1, "btCancel");
            ((CheckBox)Row(all, "A").Controls["checkBox"]).Checked = true;
            Upload(all);
            Assert.Null(Row(all, "A"));
            var ext = Platform.Server.Saved.Last().Item3;
            Assert.Equal(new[] { "303", "0" }, new[] { (string)ext["salesManId"], (string)ext["insuranceType"] });
        }

        [Fact]
        public void UploadWithoutSalesmanIsRefused()
        {
            var all = Open();
            ((CheckBox)Row(all, "B").Controls["checkBox"]).Checked = true;
            Upload(all);
            Assert.Equal("请点击 \"修改\", 填写业务员!", Row(all, "B").Controls["lb"].Text);
            Assert.NotNull(Row(all, "B"));
        }

        [Fact]
        public void FailedUploadKeepsTheRecordAndShowsTheReason()
        {
            using (var service = new webReferences.CompClientServiceImplService { Url = Platform.Url })
                service.save("data of PB" + n, "", "{\"clientCode\":\"gy\",\"insuranceType\":\"0\"}");
            var all = Open();
            Edit(all, "B", "张三", 0);
            ((CheckBox)Row(all, "B").Controls["checkBox"]).Checked = true;
            Upload(all);
            var lb = Row(all, "B").Controls["lb"];
            Assert.StartsWith("上传失败", lb.Text);
            string reason = null;
            using (UI.Answer(f =>
            {
                if (!(f is ErrorWin)) return false;
                reason = UI.Find<RichTextBox>(f, "richTextBox1").Text;
                f.Close();
                return true;
            }))
                UI.Invoke(lb, "OnClick", EventArgs.Empty);
            Assert.Contains("重复提交", reason);
            all.Close();
            Assert.Equal(2, new CacheData(MyApplication.UserInfo.manNo).Read().Count);
        }

        [Fact]
        public void DeletedRowsAreNoLongerCountedForUpload()
        {
            var all = Open();
            ((CheckBox)Row(all, "A").Controls["checkBox"]).Checked = true;
            using (UI.AnswerMessageBox("Yes"))
                UI.Invoke(UI.Find<LinkLabel>(all, "lbDelete"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Null(Row(all, "A"));
            string asked = null;
            using (UI.AnswerMessageBox("OK", m => asked = m))
                Upload(all);
            Assert.Contains("请选择要上传的保单", asked);
            all.Close();
            Assert.Equal(new[] { "PB" + n }, new CacheData(MyApplication.UserInfo.manNo).Read().Values.Select(r => r.PolicyNo));
        }
    }
}
