/*
 * Shows an error message in a borderless window and lets the user save it as a text report for
 * technical support. On load the message goes into the text box, and the save link is hidden when
 * there is neither extra Data nor a current insurance company. Clicking the link builds the report
 * and then hands it to saveFile. saveFile writes the report as UTF-8, invokes HD_Close, closes the
 * window, copies two screenshots beside the report and opens the saved file.
 */
using HtmlAgilityPack;
using InsuranceHelper.Util;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    public partial class ErrorWin : ZForm
    {
        /// <summary>
        /// Optional callback, invoked only after a report has been written and just before the
        /// window closes.
        /// </summary>
        public System.Action HD_Close;

        /// <summary>
        /// Extra text placed after the message in the saved report; when it is null or empty and no
        /// company is current, the save link is hidden.
        /// </summary>
        public string Data { set; get; }
        public IntPtr Hd { set; get; }

        /// <summary>
        /// When non-null, this replaces the company name in the report and file name, and also
        /// turns off screenshot copying in saveFile.
        /// </summary>
        public string CompanyName { set; get; }

        private string msg = "";
        public ErrorWin(string msg)
        {
            InitializeComponent();
            this.msg = msg;
        }

        private void ErrorWin_Load(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.Data) && MyApplication.CurInsCompInfo == null)
            {
                this.lbSaveError.Visible = false;
            }
            richTextBox1.Text = msg;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lbSaveError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Name precedence is the default label, then the current company's CompName, then
            // CompanyName, which wins whenever it is set.
            string report = "保险公司";
            if (MyApplication.CurInsCompInfo != null)
            {
                report = MyApplication.CurInsCompInfo.CompName;
            }
            if (this.CompanyName != null)
            {
                report = this.CompanyName;
            }
            // The suggested file name is the chosen name followed by a yyyyMMddHHmmss timestamp.
            string fileName = report + DateTime.Now.ToString("yyyyMMddHHmmss");
            string content = "为方便解决问题, 请提供以下信息:\r\n保单号:\r\n车牌号:\r\n单证号(印刷号,发票号,保卡号,标志号):\r\n业务员:\r\n" +
                "出单工作台账户与密码:\r\n" + report + "工号与密码:\r\n联系方式(如QQ):\r\n错误截图(2张)存放在相同路径下, 请一并发送给技术人员.\r\n\r\n\r\n\r\n" + msg + "\r\n\r\n\r\n\r\n\r\n\r\n" + this.Data + "\r\n=====Cookie=====\r\n" + FullWebBrowserCookie.Cookies;
            saveFile(fileName, content);
        }

        //保存文件
        private void saveFile(string name, string str)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "文本文件|*.txt|所有文件|*.*";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            sfd.FileName = name;
            // Nothing is written, and the window stays open, unless the user confirms the dialog
            // with OK.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                //生成文件
                FileStream fs = new FileStream(sfd.FileName, System.IO.FileMode.Create);
                byte[] buffer = Encoding.UTF8.GetBytes(str);
                fs.Write(buffer, 0, buffer.Length);
                fs.Flush();
                fs.Close();
                if (this.HD_Close != null) this.HD_Close();
                this.Close();

                string fileSaveName = sfd.FileName;
                //复制图片
                if (this.CompanyName == null)
                {
                    try
                    {
                        string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Insurance\\";
                        // TrimEnd strips any trailing run of '.', 't' and 'x' characters rather
                        // than the exact suffix, e.g. "err.txt" becomes "err".
                        string fileSavePath = fileSaveName.TrimEnd(new char[] { '.', 't', 'x', 't' });
                        // Any failure here, such as a missing source image or an existing target,
                        // is swallowed, so the report still opens.
                        File.Copy(folder + "Pic0.png", fileSavePath + "错误截图_1.png");
                        File.Copy(folder + "Pic1.png", fileSavePath + "错误截图_2.png");
                    }
                    catch
                    { }
                }

                // Opens the saved report with the program the shell associates with its extension.
                System.Diagnostics.Process.Start(fileSaveName);
            }
        }
    }
}
