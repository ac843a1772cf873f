using System.Drawing;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// 查询结果的一行：投保单号、保单号、车牌号、险别、时间，提交链接、提交状态、上传状态和勾选框。
    /// </summary>
    public class UControl2 : UserControl
    {
        public UControl2()
        {
            Size = new Size(840, 26);
            Margin = new Padding(0);
            var checkBox = new CheckBox { Name = "checkBox", Location = new Point(8, 4), Size = new Size(16, 16) };
            Controls.Add(checkBox);
            int[] x = { 32, 179, 327, 409, 497 };
            int[] w = { 145, 146, 80, 86, 136 };
            for (int i = 0; i < 5; i++)
            {
                Controls.Add(new TextBox { Name = "textBox" + (i + 1), Location = new Point(x[i], 3), Size = new Size(w[i], 21), ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Window });
            }
            Controls.Add(new LinkLabel { Name = "submit", Text = "提交", Location = new Point(640, 5), AutoSize = true });
            Controls.Add(new Label { Name = "label1", Location = new Point(680, 5), AutoSize = true });
            Controls.Add(new Label { Name = "label2", Location = new Point(760, 5), AutoSize = true });
        }
    }
}
