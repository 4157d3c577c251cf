// Stand-in for DevExpress XtraBars: bar items and a popup menu shown as a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Helpers.Docking;

namespace DevExpress.XtraBars.Helpers.Docking
{
    public class BarDockControls : List<BarDockControl> { }
}

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get; set; }
        public int LargeImageIndex { get; set; }
        public BarItemVisibility Visibility { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void PerformClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarItems : List<BarItem> { }

    /// <summary>Where bars dock; the module has no bars, so it stays hidden.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Visible = false; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }

    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarDockControls m_dockControls = new BarDockControls();
        private readonly BarItems m_items = new BarItems();

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public BarDockControls DockControls { get { return m_dockControls; } }
        public BarItems Items { get { return m_items; } }
        public Control Form { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }

        /// <summary>The menu also opens on a right click of the control.</summary>
        public void SetPopupContextMenu(Control control, PopupMenuBase menu)
        {
            control.ContextMenuStrip = menu.Strip;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PopupMenuBase : Component
    {
        private readonly ContextMenuStrip m_strip = new ContextMenuStrip();

        internal ContextMenuStrip Strip { get { return m_strip; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_strip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Lists the visible linked items each time it opens; a click raises the item's ItemClick.</summary>
    public class PopupMenu : PopupMenuBase, IDXDropDownControl, ISupportInitialize
    {
        private readonly LinksInfo m_links = new LinksInfo();

        public PopupMenu(IContainer container)
        {
            container.Add(this);
            Strip.Opening += (s, e) => BuildItems();
        }

        public LinksInfo LinksPersistInfo { get { return m_links; } }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void Show(Control owner, Point position)
        {
            Strip.Show(owner, position);
        }

        private void BuildItems()
        {
            Strip.Items.Clear();
            ImageList images = Manager == null ? null : Manager.Images as ImageList;
            foreach (LinkPersistInfo link in m_links)
            {
                BarItem item = link.Item;
                // Only Never hides an item here; an item set to OnlyInCustomizing still appears in
                // the menu, whereas DevExpress shows such items only while the bars are being
                // customized.
                if (item.Visibility == BarItemVisibility.Never) continue;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption) { Name = item.Name };
                if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
                    menuItem.Image = images.Images[item.ImageIndex];
                menuItem.Click += (s, e) => item.PerformClick();
                Strip.Items.Add(menuItem);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
