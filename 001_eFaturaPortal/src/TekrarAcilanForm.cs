using System;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// FMain'in bir kez oluşturup hem Show hem ShowDialog ile yeniden açtığı formların ortak davranışı.
    /// </summary>
    public class TekrarAcilanForm : Form
    {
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
            // Show ile açılmışken kapatılırsa yok edilmez, gizlenir; FMain aynı formu yeniden açar.
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
