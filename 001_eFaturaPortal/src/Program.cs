using System;
using System.Windows.Forms;

namespace eFaturaPortal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Utils.FMainForm = new FMain();
            Application.Run(Utils.FMainForm);
        }
    }
}
