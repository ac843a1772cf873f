using System.Drawing;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// A list box that draws each ListBoxItemEx with its image before its text.
    /// </summary>
    public class ListBoxEx : ListBox
    {
        public ListBoxEx()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = 36;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                ListBoxItemEx item = Items[e.Index] as ListBoxItemEx;
                string text = item != null ? item.Text : Items[e.Index].ToString();
                int left = e.Bounds.Left + 6;
                if (item != null && item.Img != null)
                {
                    e.Graphics.DrawImage(item.Img, left, e.Bounds.Top + 4, 28, 28);
                    left += 34;
                }
                TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(left, e.Bounds.Top + 10), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A caption strip across the top of a window.
    /// </summary>
    public class TitleBar : Label
    {
        public TitleBar()
        {
            BackColor = Color.FromArgb(255, 80, 80);
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public string TextEdit
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
