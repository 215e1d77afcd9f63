// Stands in for DevExpress.XtraBars.Ribbon (DevExpress WinForms suite): the ribbon drawn as a tab control of pages holding groups of bar items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }
    public enum RibbonPageCategoryAlignment { Default, Left, Right }

    public class RibbonForm : Form
    {
        /// <summary>
        /// Ribbon, StatusBar and AllowFormGlass are plain properties in this stub. Setting them
        /// neither adds the controls to the form nor draws the ribbon into the title bar, as the
        /// library's ribbon form does.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(Action<BarItemLink> added) { ItemLinks = new BarItemLinkCollection(added); }
        public BarItemLinkCollection ItemLinks { get; }
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>Ribbon docked at the top: a strip with the application button, toolbar and page header items,
    /// over a tab control with one tab per visible page (pages of visible categories after the others).</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel toolbar = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Right, WrapContents = false, AutoSize = true };
        readonly Button appButton = new Button { AutoSize = true };
        RibbonPage selectedPage;
        bool initializing, updating;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 150;
            var strip = new Panel { Dock = DockStyle.Top, Height = 28 };
            strip.Controls.Add(toolbar);
            strip.Controls.Add(header);
            toolbar.Controls.Add(appButton);
            Controls.Add(tabs);
            Controls.Add(strip);
            appButton.Click += (s, e) => ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
            tabs.SelectedIndexChanged += (s, e) => { if (!updating) SyncSelected(); };
            Items = new OwnedCollection<BarItem>(i => i.Ribbon = this);
            Pages = new OwnedCollection<RibbonPage>(p => { p.Ribbon = this; RefreshPages(); });
            PageCategories = new OwnedCollection<RibbonPageCategory>(c => { c.Ribbon = this; RefreshPages(); });
            Toolbar = new RibbonQuickAccessToolbar(l => toolbar.Controls.Add(l.Item.CreateControl(l, false)));
            PageHeaderItemLinks = new BarItemLinkCollection(l => header.Controls.Add(l.Item.CreateControl(l, false)));
            ExpandCollapseItem = new BarButtonItem();
        }

        /// <summary>
        /// AllowMinimizeRibbon, RibbonStyle, PageCategoryAlignment, ShowExpandCollapseButton and
        /// ShowToolbarCustomizeItem are only stored, and nothing in this stub reads them. The
        /// library's ribbon changes its look or behaviour by them.
        /// </summary>
        public bool AllowMinimizeRibbon { get; set; }
        public string ApplicationButtonText { get { return appButton.Text; } set { appButton.Text = value; } }
        public string ApplicationDocumentCaption { get; set; }
        public BarButtonItem ExpandCollapseItem { get; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public OwnedCollection<BarItem> Items { get; }
        public int MaxItemId { get; set; }
        public OwnedCollection<RibbonPageCategory> PageCategories { get; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; }
        public OwnedCollection<RibbonPage> Pages { get; }
        public OwnedCollection<RepositoryItem> RepositoryItems { get; } = new OwnedCollection<RepositoryItem>();
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; }

        public event EventHandler ApplicationButtonClick;
        public event EventHandler SelectedPageChanged;

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set { if (value != null && tabs.TabPages.Contains(value.TabPage)) tabs.SelectedTab = value.TabPage; }
        }

        /// <summary>Shows the tabs of the pages now visible, keeping the selected one where it still shows.</summary>
        internal void RefreshPages()
        {
            var shown = new List<TabPage>();
            foreach (RibbonPage p in Pages) if (p.Visible) shown.Add(p.TabPage);
            foreach (RibbonPageCategory c in PageCategories)
                if (c.Visible) foreach (RibbonPage p in c.Pages) if (p.Visible) shown.Add(p.TabPage);
            bool same = shown.Count == tabs.TabPages.Count;
            for (int i = 0; same && i < shown.Count; i++) same = tabs.TabPages[i] == shown[i];
            if (same) return;
            TabPage sel = tabs.SelectedTab;
            updating = true;
            try
            {
                tabs.TabPages.Clear();
                tabs.TabPages.AddRange(shown.ToArray());
                if (sel != null && shown.Contains(sel)) tabs.SelectedTab = sel;
            }
            finally { updating = false; }
            SyncSelected();
        }

        void SyncSelected()
        {
            var now = tabs.SelectedTab?.Tag as RibbonPage;
            if (now == selectedPage) return;
            selectedPage = now;
            if (!initializing) SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            foreach (BarItem i in Items) i.OnChanged();
        }
    }

    public class RibbonPageCategory : Component
    {
        bool visible = true;
        internal RibbonControl Ribbon;

        public RibbonPageCategory() { Pages = new OwnedCollection<RibbonPage>(p => { p.Category = this; Ribbon?.RefreshPages(); }); }

        public string Name { get; set; }
        /// <summary>
        /// Text is only stored here, and no category caption is drawn above the category's tabs, as
        /// the library draws it.
        /// </summary>
        public string Text { get; set; }
        public OwnedCollection<RibbonPage> Pages { get; }
        public bool Visible { get { return visible; } set { visible = value; Ribbon?.RefreshPages(); } }
    }

    public class RibbonPage : Component
    {
        bool visible = true;
        readonly FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
        internal RibbonControl Ribbon;
        internal RibbonPageCategory Category;
        internal readonly TabPage TabPage = new TabPage();

        public RibbonPage()
        {
            TabPage.Tag = this;
            TabPage.Controls.Add(groups);
            Groups = new OwnedCollection<RibbonPageGroup>(g => groups.Controls.Add(g.Panel));
        }

        public string Name { get; set; }
        public string Text { get { return TabPage.Text; } set { TabPage.Text = value; } }
        public OwnedCollection<RibbonPageGroup> Groups { get; }
        public bool Visible { get { return visible; } set { visible = value; (Ribbon ?? Category?.Ribbon)?.RefreshPages(); } }
    }

    /// <summary>A group of item links: large items take a column each, small ones stack three to a column; the caption is drawn below.</summary>
    public class RibbonPageGroup : Component
    {
        internal class GroupPanel : Panel
        {
            internal readonly List<KeyValuePair<BarItemLink, Control>> Links = new List<KeyValuePair<BarItemLink, Control>>();
            internal string Caption = "";

            public GroupPanel() { Height = 84; Margin = new Padding(0, 0, 2, 0); DoubleBuffered = true; }

            protected override void OnLayout(LayoutEventArgs e)
            {
                int left = 4, colW = 0, row = 0;
                foreach (var kv in Links)
                {
                    Control c = kv.Value;
                    if (!kv.Key.Item.Shown) continue;
                    if (kv.Key.BeginGroup && left + colW > 4) { left += colW + 8; colW = 0; row = 0; }
                    if (c.Height > 30)
                    {
                        if (colW > 0) { left += colW + 2; colW = 0; row = 0; }
                        c.Location = new Point(left, 2);
                        left += c.Width + 2;
                    }
                    else
                    {
                        if (row == 3) { left += colW + 2; colW = 0; row = 0; }
                        c.Location = new Point(left, 2 + row * 23);
                        row++;
                        colW = Math.Max(colW, c.Width);
                    }
                }
                int w = Math.Max(left + colW + 4, BarItem.TextWidth(Caption, Font) + 12);
                if (Width != w) Width = w;
                base.OnLayout(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                var r = new Rectangle(0, Height - 18, Width, 18);
                TextRenderer.DrawText(e.Graphics, Caption, Font, r, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 4, Width - 1, Height - 4);
            }
        }

        internal readonly GroupPanel Panel = new GroupPanel();

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(l =>
            {
                Control c = l.Item.CreateControl(l, true);
                Panel.Links.Add(new KeyValuePair<BarItemLink, Control>(l, c));
                Panel.Controls.Add(c);
                l.Item.Changed += (s, e) => Panel.PerformLayout();
            });
        }

        public string Name { get; set; }
        public string Text { get { return Panel.Caption; } set { Panel.Caption = value ?? ""; Panel.Invalidate(); } }
        public BarItemLinkCollection ItemLinks { get; }
    }

    /// <summary>Status bar docked at the bottom, showing its item links left to right.</summary>
    public class RibbonStatusBar : Control
    {
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 28;
            Controls.Add(flow);
            ItemLinks = new BarItemLinkCollection(l => flow.Controls.Add(l.Item.CreateControl(l, false)));
        }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public PopupControlContainer BottomPaneControlContainer { get; set; }
        public PopupControlContainer RightPaneControlContainer { get; set; }
        public bool ShowRightPane { get; set; }
        public OwnedCollection<LinkPersistInfo> LinksPersistInfo { get; } = new OwnedCollection<LinkPersistInfo>();

        /// <summary>
        /// Popup is never raised in this stub, which has no way to open the menu. The library
        /// raises it as the application menu opens.
        /// </summary>
        public event EventHandler Popup;

        public void BeginInit() { }
        public void EndInit() { }
    }
}
