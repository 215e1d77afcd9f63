// Stands in for DevExpress.XtraTab (DevExpress WinForms suite): a tab control whose header strip can sit at the bottom or be hidden.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class XtraTabPage : Panel
    {
        internal XtraTabControl Owner;
        int imageIndex = -1;

        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Owner?.RefreshHeader(); } }
        /// <summary>
        /// A SuperTip shows here only as its plain tooltip text, while DevExpress shows it as a
        /// formatted super tooltip.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Owner?.RefreshHeader();
        }
    }

    /// <summary>Pages fill the control one at a time; a strip of buttons, one per page, selects them.</summary>
    public class XtraTabControl : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, ImageScalingSize = new Size(16, 16) };
        XtraTabPage selected;
        TabHeaderLocation headerLocation;
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        ImageCollection images;
        bool initializing;

        public XtraTabControl()
        {
            TabPages = new OwnedCollection<XtraTabPage>(p =>
            {
                p.Owner = this;
                p.Dock = DockStyle.Fill;
                Controls.Add(p);
                strip.SendToBack();
                if (selected == null || !TabPages.Contains(selected)) selected = TabPages[0];
                RefreshHeader();
            });
            Controls.Add(strip);
        }

        public OwnedCollection<XtraTabPage> TabPages { get; }
        public TabHeaderLocation HeaderLocation { get { return headerLocation; } set { headerLocation = value; RefreshHeader(); } }
        public DefaultBoolean ShowTabHeader { get { return showTabHeader; } set { showTabHeader = value; RefreshHeader(); } }
        public ImageCollection Images { get { return images; } set { images = value; RefreshHeader(); } }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return selected; }
            set
            {
                if (value == selected) return;
                XtraTabPage prev = selected;
                selected = value;
                RefreshHeader();
                if (!initializing && TabPages.Contains(value)) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }

        public int SelectedTabPageIndex
        {
            get { return selected == null ? -1 : TabPages.IndexOf(selected); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        /// <summary>Rebuilds the header buttons and shows only the selected page.</summary>
        internal void RefreshHeader()
        {
            strip.Items.Clear();
            foreach (XtraTabPage p in TabPages)
            {
                XtraTabPage page = p;
                var b = new ToolStripButton(p.Text, images?.Get(p.ImageIndex)) { Checked = p == selected, ToolTipText = p.SuperTip?.ToText() };
                b.Click += (s, e) => { SelectedTabPage = page; OnClick(EventArgs.Empty); };
                strip.Items.Add(b);
                p.Visible = p == selected;
            }
            // Left and Right put the strip at the top in this stub, while DevExpress draws the
            // headers down that side.
            strip.Dock = headerLocation == TabHeaderLocation.Bottom ? DockStyle.Bottom : DockStyle.Top;
            strip.Visible = showTabHeader != DefaultBoolean.False;
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; }
    }
}
