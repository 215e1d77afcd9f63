// Stands in for DevExpress.XtraGrid (DevExpress WinForms suite): a grid control and view built on a WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>Hosts a DataGridView bound to DataSource; its MainView says which columns show and how.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            ReadOnly = true,
            RowHeadersWidth = 24,
            BackgroundColor = SystemColors.Window,
        };
        /// <summary>The auto filter row above the rows (GridOptionsView.ShowAutoFilterRow).</summary>
        internal readonly Panel FilterRow = new Panel { Dock = DockStyle.Top, Height = 22, Visible = false };
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
            Controls.Add(FilterRow);
            Grid.DataError += (s, e) => e.ThrowException = false;
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Grid.DataSource = value;
                // Mono's DataGridView finds a column's field only when bound: a binding source given a new list binds again,
                // with its first row current. Mono tells the grid of the new list before it brings the current position
                // within the list, so the grid lets go of the source until then.
                var bs = value as BindingSource;
                if (bs != null)
                {
                    bs.CurrencyManager.MetaDataChanged += (s, e) => { if (dataSource == bs) Grid.DataSource = null; };
                    bs.DataSourceChanged += (s, e) => { if (dataSource == bs) { bs.Position = 0; Grid.DataSource = null; Grid.DataSource = bs; } };
                }
            }
        }
        public BaseView MainView { get { return mainView; } set { mainView = value; if (value != null) value.GridControl = this; } }
        /// <summary>
        /// MenuManager is only stored in this stub, while in DevExpress it governs the grid's popup
        /// menus.
        /// </summary>
        public object MenuManager { get; set; }
        public OwnedCollection<RepositoryItem> RepositoryItems { get; } = new OwnedCollection<RepositoryItem>();
        public OwnedCollection<BaseView> ViewCollection { get; } = new OwnedCollection<BaseView>();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Summary items are only stored in this stub: nothing computes or shows them, while DevExpress
    /// computes each and shows it in the footer or in group rows.
    /// </summary>
    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat;
        }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType) : base(summaryType, "", "") { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        internal GridView View;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        /// <summary>
        /// MaxWidth is not applied in this stub (SyncColumns sets only Width, at least 20), while
        /// DevExpress keeps a column no wider than a nonzero MaxWidth.
        /// </summary>
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OwnedCollection<GridSummaryItem> Summary { get; } = new OwnedCollection<GridSummaryItem>();

        /// <summary>Text shown for a value: the editor's item text, else DisplayFormat, dates as short dates.</summary>
        internal string DisplayText(object value)
        {
            string text = ColumnEdit?.DisplayText(value);
            if (text != null) return text;
            if (value == null) return "";
            string f = DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(f) && DisplayFormat.FormatType != FormatType.None && value is IFormattable)
                return f.Contains("{") ? string.Format(f, value) : ((IFormattable)value).ToString(f, null);
            if (value is DateTime) return ((DateTime)value).ToShortDateString();
            return Convert.ToString(value);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        protected bool Initializing;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value == null) return;
                if (value.MainView == null) value.MainView = this;
                Attach(value.Grid);
            }
        }

        internal abstract void Attach(DataGridView grid);

        public virtual void BeginInit() { Initializing = true; }
        public virtual void EndInit() { Initializing = false; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// This hit info tells only whether a data row was hit and which one, while DevExpress's also
    /// names the column and the part of the view that was hit.
    /// </summary>
    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public int RowHandle { get; internal set; } = GridView.InvalidRowHandle;
        public bool InRow { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellClickEventArgs : EventArgs
    {
        public RowCellClickEventArgs(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    /// <summary>
    /// These args carry only the point in this stub, while DevExpress's also give the menu to show,
    /// the hit info and the kind of menu.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point) { Point = point; }
        /// <summary>Where the mouse was, in the grid control's coordinates.</summary>
        public Point Point { get; }
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        /// <summary>
        /// EnableAppearanceFocusedCell is ignored here, while DevExpress, when it is false, paints
        /// the focused cell like the rest of its row.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        /// <summary>
        /// ShowFooter and ShowGroupPanel are only stored in this stub, so it shows no footer and no
        /// group panel, while DevExpress shows the footer when ShowFooter is true and shows the
        /// group panel by default.
        /// </summary>
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>Rows of the grid control's data source with the visible columns in VisibleIndex order.
    /// A row handle is the row's index in the bound list.</summary>
    public partial class GridView : BaseView
    {
        public const int InvalidRowHandle = int.MinValue;

        public GridView() { Columns = new OwnedCollection<GridColumn>(c => c.View = this); }

        public OwnedCollection<GridColumn> Columns { get; }
        public OwnedCollection<GridSummaryItem> GroupSummary { get; } = new OwnedCollection<GridSummaryItem>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        /// <summary>
        /// FocusRectStyle is only stored here, while DevExpress draws the focus rectangle around
        /// the cell or row it names, or draws none.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event EventHandler DoubleClick;
        public event RowCellClickEventHandler RowCellClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        DataGridView Grid { get { return GridControl?.Grid; } }

        internal override void Attach(DataGridView g)
        {
            g.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            g.CellClick += (s, e) => { if (e.RowIndex >= 0) RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.RowIndex, e.ColumnIndex >= 0 ? g.Columns[e.ColumnIndex].Tag as GridColumn : null)); };
            g.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(new Point(e.X + g.Left, e.Y + g.Top))); };
            // Ctrl+click adds the row to the selection or takes it out; Mono's grid would leave none selected.
            int[] kept = null;
            g.MouseDown += (s, e) => kept = OptionsSelection.MultiSelect && e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) != 0
                ? g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToArray() : null;
            g.MouseUp += (s, e) =>
            {
                int row = g.HitTest(e.X, e.Y).RowIndex;
                if (kept == null || row < 0) return;
                foreach (int i in kept) if (i < g.Rows.Count) g.Rows[i].Selected = true;
                g.Rows[row].Selected = !kept.Contains(row);
                kept = null;
            };
            g.CellFormatting += (s, e) =>
            {
                var col = e.ColumnIndex >= 0 ? g.Columns[e.ColumnIndex].Tag as GridColumn : null;
                if (col == null) return;
                e.Value = col.DisplayText(e.Value);
                e.FormattingApplied = true;
            };
            g.ColumnWidthChanged += (s, e) => PlaceFilterBoxes();
            g.Scroll += (s, e) => PlaceFilterBoxes();
            g.DataBindingComplete += (s, e) => { if (filters.Values.Any(b => b.Text != "")) ApplyFilter(); };
            if (!Initializing) SyncColumns();
        }

        readonly Dictionary<GridColumn, TextBox> filters = new Dictionary<GridColumn, TextBox>();

        /// <summary>A box over each visible column in the auto filter row.</summary>
        void SyncFilterRow(DataGridView g)
        {
            Panel panel = GridControl.FilterRow;
            panel.Controls.Clear();
            filters.Clear();
            panel.Visible = OptionsView.ShowAutoFilterRow;
            if (!OptionsView.ShowAutoFilterRow) return;
            foreach (DataGridViewColumn c in g.Columns)
            {
                var box = new TextBox();
                box.TextChanged += (s, e) => ApplyFilter();
                filters[(GridColumn)c.Tag] = box;
                panel.Controls.Add(box);
            }
            PlaceFilterBoxes();
        }

        void PlaceFilterBoxes()
        {
            DataGridView g = Grid;
            if (g == null || filters.Count != g.Columns.Count) return;
            int x = (g.RowHeadersVisible ? g.RowHeadersWidth : 0) - g.HorizontalScrollingOffset;
            foreach (DataGridViewColumn c in g.Columns)
            {
                filters[(GridColumn)c.Tag].SetBounds(x, 0, c.Width, GridControl.FilterRow.Height);
                x += c.Width;
            }
        }

        /// <summary>Whether a row passes the auto filter row: each column's text begins with what its box holds.</summary>
        bool Shown(object row)
        {
            return filters.All(f => f.Value.Text == "" || f.Key.DisplayText(Value(row, f.Key)).StartsWith(f.Value.Text, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>Hides the rows the filter holds back; the current row moves to a shown one (the grid can't hide it),
        /// and with none shown the grid is unbound.</summary>
        void ApplyFilter()
        {
            DataGridView g = Grid;
            IList rows = Rows();
            bool[] shown = rows.Cast<object>().Select(Shown).ToArray();
            int first = Array.IndexOf(shown, true);
            object source = first < 0 ? null : GridControl.DataSource;
            if (g.DataSource != source) g.DataSource = source;
            if (source == null || g.Rows.Count != rows.Count) return;
            var position = (CurrencyManager)g.BindingContext[g.DataSource, g.DataMember];
            if (position.Position < 0 || !shown[position.Position]) position.Position = first;
            for (int i = 0; i < rows.Count; i++) g.Rows[i].Visible = shown[i];
        }

        /// <summary>The rows the grid shows (those the auto filter row lets through), in row-handle order.</summary>
        internal List<object> VisibleRows()
        {
            return Rows().Cast<object>().Where(Shown).ToList();
        }

        public override void EndInit()
        {
            base.EndInit();
            SyncColumns();
        }

        internal List<GridColumn> VisibleColumns()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        }

        /// <summary>Puts the visible columns and the options on the DataGridView.</summary>
        void SyncColumns()
        {
            DataGridView g = Grid;
            if (g == null || GridControl.MainView != this) return;
            g.Columns.Clear();
            g.AutoGenerateColumns = Columns.Count == 0;
            // Headers never sort here, while an XtraGrid column sorts on a header click unless its
            // options forbid it.
            foreach (GridColumn c in VisibleColumns())
                g.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = c.Name, DataPropertyName = c.FieldName, HeaderText = c.Caption ?? c.FieldName, Tag = c,
                    Width = Math.Max(c.Width, 20), SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.ReadOnly = !OptionsBehavior.Editable;
            SyncFilterRow(g);
        }

        /// <summary>The bound rows, in row-handle order.</summary>
        internal IList Rows()
        {
            return (GridControl?.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource) as IList) ?? new object[0];
        }

        internal static object Value(object row, GridColumn column)
        {
            return row == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName ?? ""]?.GetValue(row);
        }

        /// <summary>The value of column's field in the row; null for a column of another view or a row that is not there.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            IList rows = Rows();
            if (column == null || column.View != this || rowHandle < 0 || rowHandle >= rows.Count) return null;
            return Value(rows[rowHandle], column);
        }

        public int[] GetSelectedRows()
        {
            DataGridView g = Grid;
            if (g == null) return new int[0];
            if (!OptionsSelection.MultiSelect)
                return g.CurrentRow == null ? new int[0] : new[] { g.CurrentRow.Index };
            return g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public int FocusedRowHandle
        {
            get { return Grid?.CurrentRow?.Index ?? InvalidRowHandle; }
            set
            {
                DataGridView g = Grid;
                if (g == null || value < 0 || value >= g.Rows.Count || g.Columns.Count == 0) return;
                g.CurrentCell = g.Rows[value].Cells[g.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
            }
        }

        /// <summary>What lies at a point given in the grid control's coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { HitPoint = point };
            DataGridView g = Grid;
            if (g == null) return info;
            DataGridView.HitTestInfo hit = g.HitTest(point.X - g.Left, point.Y - g.Top);
            if (hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader))
            {
                info.InRow = true;
                info.RowHandle = hit.RowIndex;
            }
            return info;
        }
    }
}
