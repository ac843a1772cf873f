using System.Linq;
using InsuranceHelper.Database;
using mshtml;
using Xunit;

namespace InsuranceHelper.Tests
{
    public class PageTests
    {
        /// <summary>Loads a portal page into the main window as the agent's browser would.</summary>
        internal static HTMLDocument Load(MainWin win, string code, string page, bool allowPrintJS = true)
        {
            MyApplication.CustomizeInfo = new Customize { AllowPrintJS = allowPrintJS };
            MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = code };
            win.browser.Navigate(Portal.Url + page);
            return win.Doc;
        }

        static HTMLDocument Frame(HTMLDocument doc, params int[] path)
        {
            foreach (int i in path) doc = (HTMLDocument)((IHTMLWindow2)doc.frames.item(i)).document;
            return doc;
        }

        [Fact]
        public void Dispatcher_InjectsTheButtonScriptOfTheInsurer()
        {
            using (var win = new MainWin())
            {
                var query = Frame(Load(win, "ya", "ya/index.html"), 1, 1);
                Assert.Equal("查询", query.title);
                Assert.Contains("myExtension.Submit(tbdNo, bdNo", query.getElementById("bxzsjs").innerHTML);
                Assert.Equal("http://127.0.0.1:" + new System.Uri(Portal.Url).Port, MyApplication.currHostUrl);

                var audited = Frame(Load(win, "ac", "ac/index.html"), 1, 3);
                Assert.Contains("dw_body_table_policy.app_auditing_DW", audited.getElementById("bxzsjs").innerHTML);
                Assert.Contains("<filter name=\"CAppNo\"", MyApplication.Pin_Getted);
                Assert.Contains("3101", MyApplication.OtherInfo);

                // another insurer's page is left alone
                var other = Frame(Load(win, "ac", "ya/index.html"), 1, 1);
                Assert.Null(other.getElementById("bxzsjs"));

                // xzhlh's 单证打印查询 page gets the print hook, which runs the button's own handler
                Assert.Contains("printClick.call(Btn);", Load(win, "xzhlh", "xzhlh/printer.html").body.innerHTML);
            }
        }

        [Fact]
        public void Dispatcher_LeavesPagesOfAnotherLayoutAlone()
        {
            using (var win = new MainWin())
            {
                // a page without frames
                foreach (var code in new[] { "xzbtf", "yg" })
                    Assert.Null(Load(win, code, "blank.html").getElementById("bxzsjs"));
                // a first frame that is not the 投保跟踪 page
                Assert.DoesNotContain("bxtxIsCompleteAddBtn", Frame(Load(win, "pa", "ya/print.html"), 0).body.innerHTML);
            }
        }

        [Fact]
        public void PrintHelper_LeavesThePageAloneWhenPrintJSIsOff()
        {
            using (var win = new MainWin())
            {
                var on = Load(win, "ya", "ya/print.html");
                Assert.Contains("Submit2(tbdNo, bdNo, insType, printNo)", on.body.innerHTML);
                var off = Load(win, "ya", "ya/print.html", false);
                Assert.DoesNotContain("Submit2", off.body.innerHTML);
            }
        }

        [Fact]
        public void DisplayUI_GivesTheLayoutOfTheCode()
        {
            using (var win = new MainWin())
            {
                Load(win, "zbtf", "ya/print.html");
                var item = DisplayUI.DisplayUIItem;
                Assert.True(item.ShowTouBaoDanNo && item.ShowBanDanNo && item.HasGongBaoSubmit);
                Assert.Equal("投保单号：", item.TouBaoDanName);
                Load(win, "xzbtf", "ya/print.html");
                Assert.True(DisplayUI.DisplayUIItem.ShowTouBaoDanNo);
                Assert.False(DisplayUI.DisplayUIItem.ShowBanDanNo);
            }
        }
    }
}
