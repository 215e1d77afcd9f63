using System;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// The window the steps of a job are written to (Utils.ShowProcessForm). Closed while open
    /// through Show, it is hidden, not disposed; Utils uses the same window again.
    /// </summary>
    public class ProgressWindow : TekrarAcilanForm
    {
        public TextBox txtInfo = new TextBox();

        public ProgressWindow()
        {
            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.ScrollBars = ScrollBars.Both;
            txtInfo.WordWrap = false;
            txtInfo.Dock = DockStyle.Fill;

            Text = "İşlem Bilgisi";
            ClientSize = new System.Drawing.Size(600, 350);
            Controls.Add(txtInfo);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
