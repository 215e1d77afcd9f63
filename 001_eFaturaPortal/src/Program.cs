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
            // As .NET does by default: an error a handler lets out (the code's messages travel as exceptions) is shown and the program goes on; Mono would end it.
            Application.ThreadException += (s, e) => new ThreadExceptionDialog(e.Exception).ShowDialog();
            Utils.FMainForm = new FMain();
            Application.Run(Utils.FMainForm);
        }
    }
}
