// Stands in for DevExpress.XtraBars (DevExpress WinForms suite): bar items, menus and popups built on WinForms.
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarItemLink
    {
        public BarItem Item { get; internal set; }
        public bool BeginGroup { get; internal set; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        readonly Action<BarItemLink> added;
        internal BarItemLinkCollection(Action<BarItemLink> added = null) { this.added = added; }
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink { Item = item, BeginGroup = beginGroup };
            base.InsertItem(Count, link);
            added?.Invoke(link);
            return link;
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    /// <summary>A command or value shown by one control per link; every control follows the item's settings.</summary>
    public abstract class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        int imageIndex = -1, largeImageIndex = -1, width;
        Image largeGlyph;
        RibbonItemStyles ribbonStyle;

        internal RibbonControl Ribbon;
        internal event EventHandler Changed;

        public string Name { get; set; }
        public object Tag { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Hint and SuperTip are only stored, and no control made here shows a tooltip. The library
        /// shows them when the pointer rests on the item.
        /// </summary>
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public Guid CategoryGuid { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; OnChanged(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; OnChanged(); } }
        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; OnChanged(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; OnChanged(); } }
        public RibbonItemStyles RibbonStyle { get { return ribbonStyle; } set { ribbonStyle = value; OnChanged(); } }
        public int Width { get { return width; } set { width = value; OnChanged(); } }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick() { OnClick(null); }

        internal void OnClick(BarItemLink link)
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>
        /// OnlyInCustomizing counts as shown here, so such items appear at run time. The library
        /// shows them only while the bars are being customized.
        /// </summary>
        internal bool Shown { get { return visibility != BarItemVisibility.Never; } }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Runs update now and whenever a setting of the item changes.</summary>
        protected void Follow(Action update)
        {
            Changed += (s, e) => update();
            update();
        }

        internal abstract Control CreateControl(BarItemLink link, bool inGroup);

        internal static int TextWidth(string text, Font font)
        {
            return TextRenderer.MeasureText(text.Replace("&", "").Replace(' ', '\u00A0'), font).Width;
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }

        internal override Control CreateControl(BarItemLink link, bool inGroup)
        {
            var b = new Button { FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleCenter };
            b.FlatAppearance.BorderSize = 0;
            b.Click += (s, e) =>
            {
                // Any click on a DropDown-style button opens its menu here, so ItemClick never
                // fires for it. In the library the button part still raises ItemClick unless the
                // item acts only as a drop-down. Check styles click like plain buttons here,
                // without the Down state the library toggles.
                if (ButtonStyle == BarButtonStyle.DropDown && DropDownControl != null)
                    DropDownControl.ShowPopup(b.PointToScreen(new Point(0, b.Height)));
                else
                    OnClick(link);
            };
            Follow(() =>
            {
                bool large = inGroup && (RibbonStyle & RibbonItemStyles.Large) != 0;
                b.Text = Caption + (ButtonStyle == BarButtonStyle.DropDown ? " ▾" : "");
                b.Enabled = Enabled;
                b.Visible = Shown;
                b.Image = large ? LargeGlyph ?? Ribbon?.LargeImages?.Get(LargeImageIndex) : Ribbon?.Images?.Get(ImageIndex);
                b.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                int w = TextWidth(b.Text, b.Font);
                string[] words = b.Text.Split(' ');
                for (int k = 1; large && k < words.Length; k++)
                    w = Math.Min(w, Math.Max(TextWidth(string.Join(" ", words, 0, k), b.Font), TextWidth(string.Join(" ", words, k, words.Length - k), b.Font)));
                b.Size = large ? new Size(Math.Max(56, w + 16), 64) : new Size(w + 14 + (b.Image != null ? b.Image.Width + 4 : 0), 22);
            });
            return b;
        }
    }

    /// <summary>A captioned editor made by the repository item Edit; EditValue and the editor follow each other.</summary>
    public class BarEditItem : BarItem
    {
        RepositoryItem edit;
        object editValue;
        readonly List<Control> editors = new List<Control>();

        public RepositoryItem Edit { get { return edit; } set { edit = value; OnChanged(); } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (Control c in editors) edit.Refresh(c, false);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        internal override Control CreateControl(BarItemLink link, bool inGroup)
        {
            var p = new Panel();
            var label = new Label { AutoSize = true, Location = new Point(0, 4) };
            p.Controls.Add(label);
            Control editor = null;
            Follow(() =>
            {
                if (editor == null && edit != null)
                {
                    editor = edit.CreateEditor(() => editValue, v => EditValue = v);
                    editors.Add(editor);
                    p.Controls.Add(editor);
                }
                label.Text = Caption;
                p.Enabled = Enabled;
                p.Visible = Shown;
                int lw = TextWidth(Caption, label.Font) + 4, w = Width > 0 ? Width : 100;
                if (editor != null) editor.SetBounds(lw, 0, w, 22);
                p.Size = new Size(lw + w, 23);
            });
            return p;
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override Control CreateControl(BarItemLink link, bool inGroup)
        {
            var l = new Label { TextAlign = ContentAlignment.MiddleLeft, Margin = new Padding(4, 4, 4, 0) };
            Follow(() =>
            {
                l.Text = Caption;
                l.Visible = Shown;
                l.Enabled = Enabled;
                if (ItemAppearance.Normal.Options.UseForeColor) l.ForeColor = ItemAppearance.Normal.ForeColor;
                l.Size = new Size(Width > 0 ? Width : TextWidth(Caption, l.Font) + 8, 20);
            });
            return l;
        }
    }

    /// <summary>Menu of item links shown as a context menu.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>Shows the visible links at a screen point; choosing one clicks its item.</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (menu == null) menu = new ContextMenuStrip();
            menu.Items.Clear();
            foreach (BarItemLink link in ItemLinks)
            {
                if (!link.Item.Shown) continue;
                if (link.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                BarItemLink l = link;
                // Menu entries show only the caption, without the item's image that the library's
                // popup menus draw.
                var mi = new ToolStripMenuItem(link.Item.Caption) { Enabled = link.Item.Enabled };
                mi.Click += (s, e) => l.Item.OnClick(l);
                menu.Items.Add(mi);
            }
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public PopupControlContainer() { }
        public PopupControlContainer(IContainer container) { container?.Add(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// BorderStyle is only stored and hides Panel.BorderStyle, so the panel keeps its own
        /// border whatever is set. The library draws the container's border by it.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public RibbonControl Ribbon { get; set; }

        public void BeginInit() { }
        public void EndInit() { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; }
    }
}
