using System.Drawing;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// A dividing line, with an optional caption at its left.
    /// </summary>
    public class Split : Control
    {
        public string TextEdit
        {
            get { return Text; }
            set { Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int y = Height / 2;
            int x = 0;
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, y - Font.Height / 2), ForeColor);
                x = TextRenderer.MeasureText(Text, Font).Width + 4;
            }
            e.Graphics.DrawLine(Pens.LightGray, x, y, Width, y);
        }
    }
}
