using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// Unit or currency mappings: the code in the program (KAYNAK) and the code in the e-invoice (HEDEF).
    /// The caller fills bindingSource1 and saves when the form closes.
    /// </summary>
    public class FBirimler : Form
    {
        public BindingSource bindingSource1 = new BindingSource();
        DataGridView grid = new DataGridView();

        public FBirimler()
        {
            grid.AutoGenerateColumns = false;
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "KAYNAK", HeaderText = "Kaynak", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "HEDEF", HeaderText = "Hedef", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.DataSource = bindingSource1;
            grid.Dock = DockStyle.Fill;

            ClientSize = new System.Drawing.Size(400, 450);
            Controls.Add(grid);
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += (s, e) => { grid.EndEdit(); bindingSource1.EndEdit(); };
        }
    }
}
