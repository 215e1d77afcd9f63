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
            Utils.FMainForm = new FMain();
            Application.Run(Utils.FMainForm);
        }
    }
}
