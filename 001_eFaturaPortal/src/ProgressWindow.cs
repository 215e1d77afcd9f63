using System;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// İşlem adımlarının yazıldığı pencere (Utils.ShowProcessForm). Show ile açıkken kapatılırsa
    /// gizlenir, yok edilmez; Utils aynı pencereyi yeniden kullanır.
    /// </summary>
    public class ProgressWindow : Form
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

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Mono, Show ile açılmış bir formu sonra ShowDialog ile açınca formun kendisini de
            // devre dışı bırakır ve form kapatılamaz; modal açılışta yeniden etkinleştirilir.
            if (Modal && !Enabled)
                Enabled = true;
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
