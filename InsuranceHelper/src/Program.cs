using System;
using System.Windows.Forms;

namespace InsuranceHelper
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MyApplication.Load();
            Application.Run(new MainWin());
        }
    }
}
