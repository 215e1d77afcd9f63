// Stands in for DevExpress.Utils / DevExpress.Data (DevExpress WinForms suite), built on WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>The images of an ImageCollection as a resource holds them.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public Image[] Images { get; set; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public class ImageList : List<Image>
        {
            public Dictionary<int, string> Keys { get; } = new Dictionary<int, string>();
            public void SetKeyName(int index, string name) { Keys[index] = name; }
        }

        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageList Images { get; } = new ImageList();
        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer { Images = Images.ToArray() }; }
            set { Images.Clear(); if (value?.Images != null) Images.AddRange(value.Images); }
        }

        /// <summary>The image at index, or null when the collection has none there.</summary>
        internal Image Get(int index) { return index >= 0 && index < Images.Count ? Images[index] : null; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }
    public class ToolTipItem : BaseToolTipItem { }
    public class ToolTipTitleItem : BaseToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
        internal string ToText() { return string.Join(Environment.NewLine, Items.ConvertAll(i => i.Text).FindAll(t => !string.IsNullOrEmpty(t))); }
    }

    /// <summary>Collection that tells its owner of every item added (designer AddRange/Add).</summary>
    public class OwnedCollection<T> : Collection<T>
    {
        readonly Action<T> added;
        internal OwnedCollection(Action<T> added = null) { this.added = added; }
        public void AddRange(IEnumerable<T> items) { foreach (T item in items) Add(item); }
        /// <summary>
        /// Only insertion reaches the owner here; Remove, Clear and replacement by index tell it
        /// nothing. DevExpress collections update their owner on removal too.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added?.Invoke(item);
        }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

// Namespaces the portal's files name in using directives only.
namespace DevExpress.LookAndFeel { internal static class NamespaceAnchor { } }
namespace DevExpress.Skins { internal static class NamespaceAnchor { } }
namespace DevExpress.UserSkins { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraBars.Docking { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Locker { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Menu { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Repository { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Block { internal static class NamespaceAnchor { } }
