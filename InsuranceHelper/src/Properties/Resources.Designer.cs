using System.Drawing;
using System.Globalization;
using System.Resources;

namespace InsuranceHelper.Properties
{
    /// <summary>
    /// The program's images (Resources.resx): the program icon and one logo per insurer icon code.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("InsuranceHelper.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap icon { get { return (Bitmap)ResourceManager.GetObject("icon", Culture); } }
        internal static Bitmap ins_ab { get { return (Bitmap)ResourceManager.GetObject("ins_ab", Culture); } }
        internal static Bitmap ins_ac { get { return (Bitmap)ResourceManager.GetObject("ins_ac", Culture); } }
        internal static Bitmap ins_ah { get { return (Bitmap)ResourceManager.GetObject("ins_ah", Culture); } }
        internal static Bitmap ins_am { get { return (Bitmap)ResourceManager.GetObject("ins_am", Culture); } }
        internal static Bitmap ins_astp { get { return (Bitmap)ResourceManager.GetObject("ins_astp", Culture); } }
        internal static Bitmap ins_bh { get { return (Bitmap)ResourceManager.GetObject("ins_bh", Culture); } }
        internal static Bitmap ins_ca { get { return (Bitmap)ResourceManager.GetObject("ins_ca", Culture); } }
        internal static Bitmap ins_cj { get { return (Bitmap)ResourceManager.GetObject("ins_cj", Culture); } }
        internal static Bitmap ins_ct { get { return (Bitmap)ResourceManager.GetObject("ins_ct", Culture); } }
        internal static Bitmap ins_db { get { return (Bitmap)ResourceManager.GetObject("ins_db", Culture); } }
        internal static Bitmap ins_dd { get { return (Bitmap)ResourceManager.GetObject("ins_dd", Culture); } }
        internal static Bitmap ins_dh { get { return (Bitmap)ResourceManager.GetObject("ins_dh", Culture); } }
        internal static Bitmap ins_error { get { return (Bitmap)ResourceManager.GetObject("ins_error", Culture); } }
        internal static Bitmap ins_fdcx { get { return (Bitmap)ResourceManager.GetObject("ins_fdcx", Culture); } }
        internal static Bitmap ins_gsc { get { return (Bitmap)ResourceManager.GetObject("ins_gsc", Culture); } }
        internal static Bitmap ins_gt { get { return (Bitmap)ResourceManager.GetObject("ins_gt", Culture); } }
        internal static Bitmap ins_gy { get { return (Bitmap)ResourceManager.GetObject("ins_gy", Culture); } }
        internal static Bitmap ins_ha { get { return (Bitmap)ResourceManager.GetObject("ins_ha", Culture); } }
        internal static Bitmap ins_hh { get { return (Bitmap)ResourceManager.GetObject("ins_hh", Culture); } }
        internal static Bitmap ins_hn { get { return (Bitmap)ResourceManager.GetObject("ins_hn", Culture); } }
        internal static Bitmap ins_ht { get { return (Bitmap)ResourceManager.GetObject("ins_ht", Culture); } }
        internal static Bitmap ins_jt { get { return (Bitmap)ResourceManager.GetObject("ins_jt", Culture); } }
        internal static Bitmap ins_lb { get { return (Bitmap)ResourceManager.GetObject("ins_lb", Culture); } }
        internal static Bitmap ins_ma { get { return (Bitmap)ResourceManager.GetObject("ins_ma", Culture); } }
        internal static Bitmap ins_pa { get { return (Bitmap)ResourceManager.GetObject("ins_pa", Culture); } }
        internal static Bitmap ins_ta { get { return (Bitmap)ResourceManager.GetObject("ins_ta", Culture); } }
        internal static Bitmap ins_tp { get { return (Bitmap)ResourceManager.GetObject("ins_tp", Culture); } }
        internal static Bitmap ins_tpy { get { return (Bitmap)ResourceManager.GetObject("ins_tpy", Culture); } }
        internal static Bitmap ins_ts { get { return (Bitmap)ResourceManager.GetObject("ins_ts", Culture); } }
        internal static Bitmap ins_xa { get { return (Bitmap)ResourceManager.GetObject("ins_xa", Culture); } }
        internal static Bitmap ins_xd { get { return (Bitmap)ResourceManager.GetObject("ins_xd", Culture); } }
        internal static Bitmap ins_ya { get { return (Bitmap)ResourceManager.GetObject("ins_ya", Culture); } }
        internal static Bitmap ins_yc { get { return (Bitmap)ResourceManager.GetObject("ins_yc", Culture); } }
        internal static Bitmap ins_yd { get { return (Bitmap)ResourceManager.GetObject("ins_yd", Culture); } }
        internal static Bitmap ins_yg { get { return (Bitmap)ResourceManager.GetObject("ins_yg", Culture); } }
        internal static Bitmap ins_zb { get { return (Bitmap)ResourceManager.GetObject("ins_zb", Culture); } }
        internal static Bitmap ins_zc { get { return (Bitmap)ResourceManager.GetObject("ins_zc", Culture); } }
        internal static Bitmap ins_zf { get { return (Bitmap)ResourceManager.GetObject("ins_zf", Culture); } }
        internal static Bitmap ins_zhlh { get { return (Bitmap)ResourceManager.GetObject("ins_zhlh", Culture); } }
        internal static Bitmap ins_zj { get { return (Bitmap)ResourceManager.GetObject("ins_zj", Culture); } }
        internal static Bitmap ins_zl { get { return (Bitmap)ResourceManager.GetObject("ins_zl", Culture); } }
        internal static Bitmap ins_zm { get { return (Bitmap)ResourceManager.GetObject("ins_zm", Culture); } }
        internal static Bitmap ins_zs { get { return (Bitmap)ResourceManager.GetObject("ins_zs", Culture); } }
        internal static Bitmap ins_zy { get { return (Bitmap)ResourceManager.GetObject("ins_zy", Culture); } }
    }
}
