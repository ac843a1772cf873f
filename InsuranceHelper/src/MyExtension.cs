using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// The page bridge that the injected scripts call as window.top.myExtension.
    /// </summary>
    [ComVisible(true)]
    public class MyExtension
    {
        private readonly MainWin main;
        private SubmitWinNew sub;

        public MyExtension(MainWin main)
        {
            this.main = main;
        }

        /// <summary>
        /// A list page's 提交: opens the upload window for the policy on the current page.
        /// </summary>
        public void Submit(string tbdNo, string bdNo, string insType)
        {
            Submit2(tbdNo, bdNo, insType, "");
        }

        /// <summary>
        /// A print page's 提交, with the printed serial number.
        /// </summary>
        public void Submit2(string tbdNo, string bdNo, string insType, string printNo)
        {
            if (sub != null && !sub.IsDisposed)
            {
                if (sub.IsWaiting)
                {
                    sub.BorderFlash();
                    return;
                }
                sub.Close();
            }
            sub = new SubmitWinNew { TouBaoNo = tbdNo, BaoDanNo = bdNo, InsuranceType = insType, PrintNo = printNo, Document = main.Doc, host = BaoDanGetter.getCurCompanyHostAddr(main.Doc.url), Select_Dept = MySelect_Dept.Select_Dept };
            sub.Show(main);
        }

        /// <summary>
        /// Opens the current page in another browser that the agent picks.
        /// </summary>
        public void StartOtherWebbrowser()
        {
            var select = new BrowserSelect();
            if (select.ShowDialog(main) == DialogResult.OK && !string.IsNullOrEmpty(select.Result))
            {
                Process.Start(select.Result, main.browser.LocationURL);
            }
        }
    }
}
