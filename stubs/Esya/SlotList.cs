// Stands in for the e-signature library's choice dialog (tr.gov.tubitak.uekae.esya.api.smartcard.gui.SlotList).
using System.Drawing;
using System.Windows.Forms;

namespace tr.gov.tubitak.uekae.esya.api.smartcard.gui
{
    /// <summary>A modal list of choices with an OK button.</summary>
    public class SlotList : Form
    {
        private readonly ListBox mList = new ListBox();

        public SlotList(Control parent, Icon icon, string[] items, string title)
        {
            Text = title;
            if (icon != null) Icon = icon;
            StartPosition = parent == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            mList.Dock = DockStyle.Fill;
            mList.Items.AddRange(items);
            if (items.Length > 0) mList.SelectedIndex = 0;
            Button ok = new Button { Text = "Tamam", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(mList);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public int getSelectedIndex()
        {
            return mList.SelectedIndex;
        }
    }
}
