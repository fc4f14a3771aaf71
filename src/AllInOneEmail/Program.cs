using AllInOneEmailApp.Utils;
using System;
using System.Windows.Forms;

namespace AllInOneEmail
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BrowserUtil.SetBrowserFeature();
            Application.Run(new FrmMain());
        }
    }
}
