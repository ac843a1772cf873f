// Stand-in for the UI library ZXCL.WinFormUI (no registry serves it): a plain Form with the
// caption and caption-box colour members that the project's designers set.
using System.Drawing;
using System.Windows.Forms;

namespace ZXCL.WinFormUI
{
    public class ZForm : Form
    {
        public Color CaptionColorStart { get; set; }
        public Color CaptionTextColor { get; set; }
        public int CaptionLeftSpacing { get; set; }
        public Size IconSize { get; set; }
        public bool ShowIconOnCaptionon { get; set; }
        public BoxColor CloseBoxColor { get; } = new BoxColor();
        public BoxColor MinimizeBoxColor { get; } = new BoxColor();
        public BoxColor MaximizeBoxColor { get; } = new BoxColor();

        /// <summary>
        /// ZForm draws its own caption with the close box on a borderless form; this stand-in
        /// keeps the system caption instead, so the window can still be closed.
        /// </summary>
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }
            set { base.FormBorderStyle = value == FormBorderStyle.None ? FormBorderStyle.FixedSingle : value; }
        }

        private bool resizable = true;
        /// <summary>Whether the user may resize the window.</summary>
        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value; if (!value) MinimumSize = MaximumSize = Size; }
        }
    }

    /// <summary>The colours of one caption box (close, minimize, maximize).</summary>
    public class BoxColor
    {
        public Color BackColorHover { get; set; }
        public Color BackColorNormal { get; set; }
        public Color BackColorPress { get; set; }
        public Color ForeColorHover { get; set; }
        public Color ForeColorNormal { get; set; }
        public Color ForeColorPress { get; set; }
    }
}
