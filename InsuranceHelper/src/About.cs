/*
 * Shows an about dialog whose version label comes from the constructor's version argument.
 */
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    public partial class About : ZXCL.WinFormUI.ZForm
    {
        public About(string version)
        {
            InitializeComponent();

            this.label4.Text = version;
        }
    }
}
