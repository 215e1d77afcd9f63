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
            // Mono reports no interactive session and ends the program on an exception a click lets through;
            // the exception dialog is shown instead, as .NET does.
            Application.ThreadException += (s, e) => { using (var d = new ThreadExceptionDialog(e.Exception)) d.ShowDialog(); };
            Utils.FMainForm = new FMain();
            Application.Run(Utils.FMainForm);
        }
    }
}
