using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InsuranceHelper.Database;
using InsuranceHelper.webReferences;
using NPOI.XSSF.UserModel;
using Xunit;

namespace InsuranceHelper.Tests
{
    /// <summary>
    /// 查询 and upload on a 国元 (gy) portal stand-in: the query, the row and batch uploads, the
    /// Excel import and the page bridge, through the main window.
    /// </summary>
    public class UploadTests : IDisposable
    {
        readonly TempPortal portal = new TempPortal();
        readonly MainWin win = new MainWin();
        /// <summary>The platform stand-in keeps what every test saved: each test's numbers are its own.</summary>
        readonly string n = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>A DWR reply of the gy portal: per vehicle its numbers, plate and dates.</summary>
        static string Dwr(params string[][] vehicles)
        {
            string head = "", vars = "";
            int v = 1;
            for (int i = 0; i < vehicles.Length; i++)
            {
                string o = "s0" + i;
                string[] fields = { "ssproposalNo", "busPolicyNo", "bzPolicyNo", "licenseNo", "ssproposalTime", "payDate", "bzpayDate" };
                for (int f = 0; f < fields.Length; f++, v++)
                {
                    head += o + "." + fields[f] + "=s" + v + ";";
                    vars += "var s" + v + "=\"" + vehicles[i][f] + "\";";
                }
            }
            return head + vars;
        }

        static UploadTests()
        {
            // Mono loads NPOI's types once, while no other thread runs (loading them beside a
            // running upload thread has crashed the runtime)
            using (var ms = new MemoryStream()) new XSSFWorkbook().Write(ms);
        }

        public UploadTests()
        {
            MyApplication.UserInfo = new ManInfo { manNo = "t-up-" + Guid.NewGuid().ToString("N"), manId = 7, name = "张三", deptId = "10" };
            MyApplication.CustomizeInfo = new Customize { ServerUrl = Platform.Url, CompCode = "07101" };
            MyApplication.isNewWorkbench = true;
            // as after 切换公司: CompanySelector lets the worker threads touch the forms
            Control.CheckForIllegalCrossThreadCalls = false;
            portal.Reply("gy/index.html", "<html><head><title>国元车险</title></head><body>出单</body></html>");
            portal.Reply("carQuoteSystem/ssproposalDetail.action", "<html><body>试算单 T-GY-1 PS-GY-1-" + n + " 粤A12345</body></html>");
            portal.Reply("carQuoteSystem/dwr/exec/SsproposalSearchTool.query.dwr", Dwr(
                new[] { "T-GY-1", "PS-GY-1-" + n, "", "粤A12345", "2026-12-01", "2026-12-01", "" },
                new[] { "T-GY-2", "PS-GY-2-" + n, "PJ-GY-2-" + n, "粤B22222", "2026-12-02", "2026-12-02", "2026-12-02" }));
            MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = "gy", CompId = "16", CompName = "国元保险", ChannelId = "1601", ChannelName = "国元车险", UrlId = "5401", ItemMatchType = "0", Proxy = "" };
            win.Show();
            win.browser.Navigate("http://" + portal.Host + "/gy/index.html");
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != win).ToList()) f.Close();
            win.Close();
            portal.Dispose();
        }

        Select OpenSelect()
        {
            win.btnSelect.PerformClick();
            return Application.OpenForms.OfType<Select>().Last();
        }

        static Control[] Rows(Select select, string name)
        {
            return UI.Find<FlowLayoutPanel>(select, "panel").Controls.Find(name, true);
        }

        static void SearchByPlate(Select select, string plate, int rows)
        {
            UI.Find<TextBox>(select, "tbCarNo").Text = plate;
            UI.Find<Button>(select, "search").PerformClick();
            UI.Pump(() => Rows(select, "label2").Length == rows && Rows(select, "label2").All(l => l.Text != ""));
            UI.Settle();
        }

        /// <summary>Picks the salesman found by the name, as the agent types it and presses Enter.</summary>
        static void PickSalesman(Form form, string name)
        {
            var cbMan = UI.Find<ComboBox>(form, "cbMan");
            cbMan.Text = name;
            UI.Invoke(form, "cbMan_KeyDown", cbMan, new KeyEventArgs(Keys.Enter));
        }

        static commonResponse Save(string data, string clientCode, string type)
        {
            using (var service = new CompClientServiceImplService { Url = Platform.Url })
                return service.save(data, "", "{\"compCode\":\"07101\",\"clientCode\":\"" + clientCode + "\",\"insuranceType\":\"" + type + "\"}");
        }

        [Fact]
        public void Select_EmptyQueryAsksForInputAndKeepsTheButtonOn()
        {
            var select = OpenSelect();
            using (UI.AnswerMessageBox("OK"))
                UI.Find<Button>(select, "search").PerformClick();
            Assert.True(UI.Find<Button>(select, "search").Enabled);
            Assert.Empty(Rows(select, "label2"));
        }

        [Fact]
        public void Select_QueryFillsRowsWithTheirUploadState()
        {
            Save("held PS-GY-2-" + n + " data", "gy", "0");
            var select = OpenSelect();
            Assert.Equal(portal.Host, select.Host);
            SearchByPlate(select, "粤B22222", 3);
            var numbers = Rows(select, "textBox2").Select(t => t.Text);
            Assert.Equal(new[] { "PS-GY-1-" + n, "PS-GY-2-" + n, "PJ-GY-2-" + n }, numbers);
            Assert.Equal(new[] { "未上传", "已上传", "未上传" }, Rows(select, "label2").Select(l => l.Text));
            Assert.Equal(new[] { "商业险", "商业险", "交强险" }, Rows(select, "textBox4").Select(t => t.Text));
            Assert.False(((CheckBox)Rows(select, "checkBox")[1]).Enabled);
        }

        [Fact]
        public void SubmitWinNew_UploadsTheRowAndAnswersARepeat()
        {
            var select = OpenSelect();
            SearchByPlate(select, "粤A12345", 3);
            ((LinkLabel)Rows(select, "submit")[0]).Links[0].Visited = false;
            UI.Invoke(Rows(select, "submit")[0], "OnClick", EventArgs.Empty);
            var sub = Application.OpenForms.OfType<SubmitWinNew>().Single();
            Assert.Equal("PS-GY-1-" + n, UI.Find<TextBox>(sub, "tbBaoDan").Text);
            PickSalesman(sub, "张");
            int saved = Platform.Server.Saved.Count;
            UI.Find<Button>(sub, "btSubmit").PerformClick();
            Assert.Equal("成功", UI.Find<Label>(sub, "lbStatus").Text);
            var record = Platform.Server.Saved.Last();
            Assert.Equal(saved + 1, Platform.Server.Saved.Count);
            Assert.Contains("PS-GY-1-" + n, record.Item1 + record.Item2);
            Assert.Equal("301", (string)record.Item3["salesManId"]);
            Assert.Equal("0", (string)record.Item3["insuranceType"]);
            UI.Find<Button>(sub, "btSubmit").PerformClick();
            Assert.Equal("重复提交", UI.Find<Label>(sub, "lbStatus").Text);
        }

        [Fact]
        public void Bridge_OpensSubmitWinNewWhichRefusesAWrongTypeAndAMissingSalesman()
        {
            var bridge = (MyExtension)win.browser.ObjectForScripting;
            MyApplication.CurInsCompInfo.ClientCode = "ya";
            bridge.Submit("TDAA2020301001", "PDAA2020301001", "0");
            var sub = Application.OpenForms.OfType<SubmitWinNew>().Single();
            Assert.Equal(new[] { "TDAA2020301001", "PDAA2020301001", "商业险" }, new[] { UI.Find<TextBox>(sub, "tbTouBao").Text, UI.Find<TextBox>(sub, "tbBaoDan").Text, UI.Find<ComboBox>(sub, "cbType").Text });
            int saved = Platform.Server.Saved.Count;
            string refused = null;
            using (UI.AnswerMessageBox("OK", m => refused = m))
                UI.Find<Button>(sub, "btSubmit").PerformClick();
            Assert.Contains("险种不符", refused);
            UI.Find<ComboBox>(sub, "cbType").SelectedIndex = 1;
            string asked = null;
            using (UI.AnswerMessageBox("OK", m => asked = m))
                UI.Find<Button>(sub, "btSubmit").PerformClick();
            Assert.Contains("请选择业务员", asked);
            Assert.Equal(saved, Platform.Server.Saved.Count);
        }

        [Fact]
        public void SubmitWinNew_KeepsTheRecordWhenThePlatformIsDown()
        {
            var bridge = (MyExtension)win.browser.ObjectForScripting;
            bridge.Submit2("T-GY-1", "PS-GY-1-" + n, "0", "YS0001");
            var sub = Application.OpenForms.OfType<SubmitWinNew>().Single();
            Assert.Equal("YS0001", UI.Find<TextBox>(sub, "tbYs").Text);
            PickSalesman(sub, "张");
            MyApplication.CustomizeInfo.ServerUrl = "http://127.0.0.1:1/compClientService";
            UI.Find<Button>(sub, "btSubmit").PerformClick();
            Assert.Contains("本地缓存", UI.Find<Label>(sub, "lbStatus").Text);
            var kept = new CacheData(MyApplication.UserInfo.manNo).Read().Values.Single();
            Assert.Equal("PS-GY-1-" + n, kept.PolicyNo);
            Assert.Equal("国元保险", kept.Name);
            Assert.Contains("PS-GY-1-" + n, kept.Html);
            Assert.Contains("\"printNo\":\"YS0001\"", kept.Ext);
        }

        [Fact]
        public void Select_BatchUploadsTheCheckedRows()
        {
            var select = OpenSelect();
            SearchByPlate(select, "粤A12345", 3);
            ((CheckBox)Rows(select, "checkBox")[0]).Checked = true;
            ((CheckBox)Rows(select, "checkBox")[2]).Checked = true;
            int saved = Platform.Server.Saved.Count;
            using (UI.Answer(f =>
            {
                if (!(f is SubmitWinForCatch)) return false;
                PickSalesman(f, "李四");
                UI.Find<Button>(f, "btOK").PerformClick();
                return true;
            }))
                UI.Invoke(UI.Find<LinkLabel>(select, "lbAllSubmit"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            string done = null;
            using (UI.AnswerMessageBox("OK", m => done = m))
                UI.Pump(() => done != null, () => string.Join(",", Rows(select, "label2").Select(l => l.Text)) + " | " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "+" : "-"))));
            // the upload thread ends after its message: let it go before the next test
            UI.Settle();
            Assert.Contains("全部上传成功", done);
            Assert.Equal(new[] { "成功", "成功" }, new[] { Rows(select, "label2")[0].Text, Rows(select, "label2")[2].Text });
            Assert.Equal(saved + 2, Platform.Server.Saved.Count);
            Assert.Equal("303", (string)Platform.Server.Saved.Last().Item3["salesManId"]);
            Assert.Equal("1", (string)Platform.Server.Saved.Last().Item3["insuranceType"]);
        }

        static string Workbook(string header, params string[] keys)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("模板");
            var head = sheet.CreateRow(0);
            head.CreateCell(0).SetCellValue("*业务员别名");
            head.CreateCell(1).SetCellValue(header);
            head.CreateCell(2).SetCellValue("投保人电话号码(非必填)");
            for (int i = 0; i < keys.Length; i++)
            {
                var row = sheet.CreateRow(i + 1);
                row.CreateCell(0).SetCellValue("alias" + i);
                row.CreateCell(1).SetCellValue(keys[i]);
                row.CreateCell(2).SetCellValue("1380000000" + i);
            }
            using (var fs = File.Create(file)) book.Write(fs);
            return file;
        }

        [Fact]
        public void Select_ImportsAWorkbookAndRefusesAnUnknownHeader()
        {
            // 中保天府 (zbtf) imports by policy number
            string rows = string.Join(",", new[] { 1, 2, 3, 4 }.Select(i => "{\"proposalNo\":\"TDAA00" + i + "\",\"policyNo\":\"PDAA00" + i + "\",\"licenseNo\":\"川A0000" + i + "\",\"operateDate\":{\"time\":1764547200000}}"));
            portal.Reply("prpall/business/selectProposal.do", "{\"totalRecords\":\"4\",\"data\":[" + rows + "]}");
            MyApplication.CurInsCompInfo.ClientCode = "zbtf";
            var select = OpenSelect();
            string refused = null;
            using (UI.AnswerFileDialog(Workbook("*车架号", "PDAA001")))
            using (UI.AnswerMessageBox("OK", m => refused = m))
                select.importExcel();
            Assert.Contains("表头", refused);
            Assert.Empty(Rows(select, "label2"));

            using (UI.AnswerFileDialog(Workbook("*保单号", "PDAA001", "PDAA003", "PDAA004")))
                select.importExcel();
            Assert.Equal(new[] { "PDAA001", "PDAA003", "PDAA004" }, Rows(select, "textBox2").Select(t => t.Text));
            Assert.True(select.isExcelImport);
            Assert.All(Rows(select, "checkBox"), c => Assert.True(((CheckBox)c).Checked));
        }
    }
}
