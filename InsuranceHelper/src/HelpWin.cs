/*
 * Shows usage help for the insurance company currently selected in MyApplication. On load, the
 * company's ClientCode picks a title. The text is read from help\<code>.txt under the DLL path,
 * and everything from the first "温馨提示" onward is shown in red bold. With no current company, a
 * prompt to switch company is shown instead. With a null or empty code, the designer's default
 * text stays.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    public partial class HelpWin : ZForm
    {
        public HelpWin()
        {
            InitializeComponent();
        }

        private void HelpWin_Load(object sender, EventArgs e)
        {
            onProcessCompanyUI();
        }

        private void onProcessCompanyUI()
        {
            // code stays empty when no company is selected, so the check below returns before any
            // file is read.
            string code = string.Empty;
            if (MyApplication.CurInsCompInfo != null)
            {
                code = MyApplication.CurInsCompInfo.ClientCode;
            }
            else
            {
                rtbHelpText.Text = "请点击\"切换公司\"按钮, 选择保险公司, 以进入系统!";
            }
            // A company whose ClientCode is null or empty keeps whatever text is already in the
            // box.
            if (code == null || code.Length <= 0)
            {
                return;
            }
            string name = string.Empty;
            // The code only picks the title; an unknown code gets the generic "使用帮助" title but
            // still loads help\<code>.txt.
            switch (code)
            {
                case "zbtf":
                    name = "中保天府使用帮助";
                    break;
                case "gsc":
                    name = "国寿财使用帮助";
                    break;
                case "ht":
                    name = "华泰使用帮助";
                    break;
                case "yd":
                    name = "英大使用帮助";
                    break;
                case "ya":
                    name = "永安使用帮助";
                    break;
                case "dd":
                    name = "大地使用帮助";
                    break;
                case "zy":
                    name = "中银使用帮助";
                    break;
                case "zj":
                    name = "紫金使用帮助";
                    break;
                case "zhlh":
                    name = "中华联合使用帮助";
                    break;
                case "yc":
                    name = "永诚使用帮助";
                    break;
                case "jt":
                    name = "锦泰使用帮助";
                    break;
                case "ha":
                    name = "华安使用帮助";
                    break;
                case "astp":
                    name = "安盛天平使用帮助";
                    break;
                case "tp":
                    name = "太平使用帮助";
                    break;
                case "pa":
                    name = "平安使用帮助";
                    break;
                case "tpy":
                    name = "太平洋保险使用帮助";
                    break;
                case "hndd":
                    name = "海南大地保险使用帮助";
                    break;
                case "ma":
                    name = "民安财险使用帮助";
                    break;
                case "yg":
                    name = "阳光保险使用帮助";
                    break;
                case "xyg":
                    name = "新阳光保险使用帮助";
                    break;
                default:
                    name = "使用帮助";
                    break;
            }
            this.onUpdateHelpUI(code, name);
        }

        private void onUpdateHelpUI(String code, String name)
        {
            lbCompanyName.Text = name;
            // An empty string, returned when the file is missing or unreadable, clears the help
            // box.
            string text = this.getHelpText(code);
            rtbHelpText.Text = text;
            string caozuon = "温馨提示";
            // Only the first occurrence of the marker matters; the selection starts there and runs
            // toward the end of the text.
            if (text.Contains(caozuon))
            {
                int first = text.IndexOf(caozuon);
                rtbHelpText.Select(first, text.Length);
                rtbHelpText.SelectionColor = Color.Red;
                rtbHelpText.SelectionFont = new Font(rtbHelpText.Font.FontFamily, 11, FontStyle.Bold);
                // Moving the selection start to the end of the text leaves the formatting in place
                // without the tip showing as selected.
                rtbHelpText.Select(text.Length, text.Length);
            }
        }

        //获取多个查询条件在字符串中所在位置
        public System.Collections.ArrayList getIndexArray(string inputStr, string findStr)
        {
            // Collects the start index of every non-overlapping match, e.g. "abab" with "ab"
            // yields 0 and 2.
            System.Collections.ArrayList resultIndexArray = new System.Collections.ArrayList();
            int indexFlag = 0;
            while (indexFlag < inputStr.Length)
            {
                int tmpIndex = inputStr.IndexOf(findStr, indexFlag);
                if (tmpIndex < 0)
                {
                    break;
                }
                else
                {
                    resultIndexArray.Add(tmpIndex);
                }
                // Searching resumes just past the match found, so overlapping matches are not
                // counted ("aaa" with "aa" gives only 0).
                indexFlag = tmpIndex + findStr.Length;
            }
            return resultIndexArray;
        }

        private string getHelpText(string code)
        {
            try
            {
                string fileFullPath = InsuranceHelper.Util.Path.GetDllPath() + "\\help\\" + code + ".txt";
                StreamReader sr = null;
                // Files are decoded as GB2312 unless the true argument below detects a byte-order
                // mark that names another encoding.
                Encoding encoding = Encoding.GetEncoding("GB2312");
                // A missing file is only logged to the console; the caller gets an empty string.
                if (!File.Exists(fileFullPath))
                {
                    Console.WriteLine("帮助文件：" + fileFullPath + "不存在！");
                    return string.Empty;
                }
                sr = new StreamReader(fileFullPath, encoding, true);
                StringBuilder text = new StringBuilder();
                String line = sr.ReadLine();
                while (line != null)
                {
                    // Every line, including the last one, ends with "\n", whatever line endings
                    // the file used.
                    text.Append(line).Append("\n");
                    line = sr.ReadLine();
                }
                sr.Close();
                return text.ToString();
            }
            catch (Exception ex)
            {
                // Any read error is logged as a stack trace and falls through to the empty result.
                Console.WriteLine(ex.StackTrace);
            }
            return string.Empty;
        }
    }
}
