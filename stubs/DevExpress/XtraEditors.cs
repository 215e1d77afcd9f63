// Stands in for DevExpress.XtraEditors and DevExpress.XtraSplashScreen (DevExpress WinForms suite), built on WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }

    public enum BorderStyles { Default, NoBorder, Simple, Flat }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description; Value = value; ImageIndex = imageIndex;
        }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; makes the WinForms control that edits a value with them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal class EditorLink
        {
            public Func<object> Value;
            public Action<object> Changed;
            public bool Busy;
        }

        readonly List<Control> editors = new List<Control>();

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;

        internal virtual Control NewEditor() { return new TextBox(); }
        internal virtual void Configure(Control c) { }
        internal virtual void Show(Control c, object value) { c.Text = Convert.ToString(value); }
        internal virtual object Read(Control c) { return c.Text; }
        internal virtual void HookChanged(Control c, EventHandler h) { c.TextChanged += h; }
        /// <summary>Text a grid cell shows for value, or null to use the plain format.</summary>
        internal virtual string DisplayText(object value) { return null; }

        /// <summary>An editor showing value(); a change by the user goes to changed.</summary>
        internal Control CreateEditor(Func<object> value, Action<object> changed)
        {
            Control c = NewEditor();
            var link = new EditorLink { Value = value, Changed = changed };
            c.Tag = link;
            HookChanged(c, (s, e) => { if (!link.Busy) link.Changed(Read(c)); });
            editors.Add(c);
            Refresh(c);
            return c;
        }

        /// <summary>Shows the owner's current value again (after it or a setting changed).</summary>
        internal void Refresh(Control c, bool configure = true)
        {
            var link = (EditorLink)c.Tag;
            link.Busy = true;
            try { if (configure) Configure(c); Show(c, link.Value()); }
            finally { link.Busy = false; }
        }

        protected void RefreshEditors() { foreach (Control c in editors) Refresh(c); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public OwnedCollection<EditorButton> Buttons { get; } = new OwnedCollection<EditorButton>();
    }

    /// <summary>
    /// Editors made from this stub are plain text boxes with no list or drop-down button, unlike
    /// the library's combo box.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit { }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        /// <summary>
        /// DoubleClick is never raised here, unlike the library, which raises it when the editor is
        /// double-clicked.
        /// </summary>
        public event EventHandler DoubleClick;
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public OwnedCollection<ImageComboBoxItem> Items { get; } = new OwnedCollection<ImageComboBoxItem>();

        /// <summary>
        /// The editor made for this item is a plain text box showing the raw value. Only
        /// DisplayText maps a value to its Description, while the library's editor shows the item's
        /// description and image.
        /// </summary>
        internal override string DisplayText(object value)
        {
            foreach (ImageComboBoxItem item in Items)
                if (Equals(item.Value, value) || (value != null && Convert.ToString(item.Value) == Convert.ToString(value)))
                    return item.Description;
            return null;
        }
    }

    /// <summary>Date editor: a DateTimePicker that keeps dates from MinValue on.</summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        DateTime minValue = DateTime.MinValue;

        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DateTime MinValue { get { return minValue; } set { minValue = value; RefreshEditors(); } }

        internal override Control NewEditor() { return new DateTimePicker { Format = DateTimePickerFormat.Short }; }

        internal override void Configure(Control c)
        {
            var d = (DateTimePicker)c;
            d.MinDate = minValue > DateTimePicker.MinimumDateTime ? minValue.Date : DateTimePicker.MinimumDateTime;
        }

        internal override void Show(Control c, object value)
        {
            var d = (DateTimePicker)c;
            DateTime t;
            if (value == null) return;
            try { t = Convert.ToDateTime(value); } catch (FormatException) { return; } catch (InvalidCastException) { return; }
            // MinValue bounds what the user picks; a value the code sets below it shows as it is.
            if (t < d.MinDate && t >= DateTimePicker.MinimumDateTime) d.MinDate = t.Date;
            d.Value = t < d.MinDate ? d.MinDate : t > d.MaxDate ? d.MaxDate : t;
        }

        internal override object Read(Control c) { return ((DateTimePicker)c).Value.Date; }
        internal override void HookChanged(Control c, EventHandler h) { ((DateTimePicker)c).ValueChanged += h; }
    }

    /// <summary>Lookup editor: a drop-down list of the DataSource rows, showing DisplayMember, giving ValueMember.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        class Row
        {
            public object Value; public string Text;
            public override string ToString() { return Text; }
        }

        object dataSource;

        public object DataSource { get { return dataSource; } set { dataSource = value; RefreshEditors(); } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; } = "";
        /// <summary>
        /// View is only stored here. The lookup drops down a plain list of DisplayMember texts, not
        /// the grid the library shows.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }

        internal override Control NewEditor()
        {
            var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed };
            cb.DrawItem += (s, e) =>
            {
                e.DrawBackground();
                string text = e.Index >= 0 ? cb.Items[e.Index].ToString() : NullText;
                TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            };
            return cb;
        }

        internal override void Configure(Control c)
        {
            var cb = (ComboBox)c;
            cb.Items.Clear();
            var rows = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IEnumerable;
            if (rows == null) return;
            foreach (object o in rows)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(o);
                object v = string.IsNullOrEmpty(ValueMember) ? o : props[ValueMember]?.GetValue(o);
                object t = string.IsNullOrEmpty(DisplayMember) ? o : props[DisplayMember]?.GetValue(o);
                cb.Items.Add(new Row { Value = v, Text = Convert.ToString(t) });
            }
        }

        internal override void Show(Control c, object value)
        {
            var cb = (ComboBox)c;
            int index = -1;
            for (int i = 0; i < cb.Items.Count && index < 0; i++)
                if (Equals(((Row)cb.Items[i]).Value, value)) index = i;
            cb.SelectedIndex = index;
            cb.Invalidate();
        }

        internal override object Read(Control c) { return (((ComboBox)c).SelectedItem as Row)?.Value; }
        internal override void HookChanged(Control c, EventHandler h) { ((ComboBox)c).SelectedIndexChanged += h; }
    }
}

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class ButtonEdit : TextBox
    {
        /// <summary>
        /// Buttons added to Properties are not drawn, since the control is a plain text box. The
        /// library draws them beside the text.
        /// </summary>
        public RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit();
        public object MenuManager { get; set; }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
    }

    /// <summary>A progress bar that runs continuously.</summary>
    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 50; }
        public RepositoryItem Properties { get; } = new RepositoryItem();
        public object EditValue { get; set; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Borderless centred window shown while the program works.</summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}
