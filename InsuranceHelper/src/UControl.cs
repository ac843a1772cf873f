using System.Drawing;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// 缓存记录的一行：勾选框、保险公司、保单号(或红色的投保单号)、保存时间、修改按钮和状态。
    /// </summary>
    public class UControl : UserControl
    {
        public UControl()
        {
            Size = new Size(665, 26);
            Controls.Add(new CheckBox { Name = "checkBox", Location = new Point(22, 5), Size = new Size(16, 16) });
            Controls.Add(new TextBox { Name = "tbName", Location = new Point(40, 3), Size = new Size(100, 21), ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Window });
            Controls.Add(new TextBox { Name = "tbNo", Location = new Point(147, 3), Size = new Size(170, 21), ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Window });
            Controls.Add(new TextBox { Name = "tbDate", Location = new Point(323, 3), Size = new Size(150, 21), ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Window });
            Controls.Add(new Button { Name = "btn", Text = "修改", Location = new Point(478, 1), Size = new Size(48, 23) });
            Controls.Add(new Label { Name = "lb", Location = new Point(532, 0), Size = new Size(130, 26), Cursor = Cursors.Hand });
        }
    }
}
