// Stand-in for the UI library ZXCL.WinFormUI (no registry serves it): plain Windows Forms
// controls with the members that the project's forms set.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZXCL.WinFormUI
{
    public class ZButton : Button
    {
        public Color BackColorHover { get; set; }
        public Color BackColorMouseDown { get; set; }
        public Color BorderColorFocus { get; set; }
        public Color BorderColorNormal { get; set; }
        public int Radius { get; set; }
        public Color BackColorNormal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }

    public class ZComboBox : ComboBox
    {
        public void ShowDropDown()
        {
            if (IsHandleCreated && Visible) DroppedDown = true;
        }
    }

    public class ZListBox : ListBox
    {
        public Size ImageSize { get; set; }
        public Font RemarksFont { get; set; }
        public Font TextFont { get; set; }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), TextFont ?? e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }

    public class ZCheckBox : CheckBox
    {
        public bool ShowInnerBox { get; set; }
    }

    /// <summary>A half-transparent layer laid over a form while it waits.</summary>
    public class OpaqueLayer : Control
    {
        public OpaqueLayer(int alpha, bool showLoadingImage)
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), Color.White);
            Text = showLoadingImage ? "加载中..." : "";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
