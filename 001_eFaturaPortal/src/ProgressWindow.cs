using System;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// İşlem adımlarının yazıldığı pencere (Utils.ShowProcessForm). Show ile açıkken kapatılırsa
    /// gizlenir, yok edilmez; Utils aynı pencereyi yeniden kullanır.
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
