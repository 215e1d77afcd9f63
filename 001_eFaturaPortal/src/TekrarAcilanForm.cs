using System;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// What the forms have in common that FMain creates once and opens again through both Show and ShowDialog.
    /// </summary>
    public class TekrarAcilanForm : Form
    {
        protected override void OnVisibleChanged(EventArgs e)
        {
            // When a form once opened through Show is opened through ShowDialog, Mono disables the
            // form itself too and it can't be closed; it is enabled again when opened modally.
            if (Modal && !Enabled)
                Enabled = true;
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closed while opened through Show, it is hidden, not disposed; FMain opens the same form again.
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
