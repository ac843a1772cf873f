using System.Drawing;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// A message that closes by itself after three seconds.
    /// </summary>
    public static class MessageBoxAuto
    {
        public static void Show(string text, string caption = "提示")
        {
            using (var box = new Form { Text = caption, Size = new Size(320, 140), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, TopMost = true })
            using (var timer = new Timer { Interval = 3000 })
            {
                box.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                timer.Tick += (s, e) => box.Close();
                timer.Start();
                box.ShowDialog();
            }
        }
    }
}
