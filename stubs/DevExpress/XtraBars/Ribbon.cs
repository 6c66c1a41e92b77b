// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon): RibbonForm, and a RibbonControl that shows its pages, groups and items as a menu bar.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A form with a ribbon on top.</summary>
    public class RibbonForm : XtraForm
    {
        /// <summary>
        /// Only stored here: a DevExpress RibbonForm draws its assigned ribbon into the form's
        /// title bar, while here the ribbon shows only as a menu strip docked at the top once it is
        /// added to the form's controls.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class RibbonCollection<T> : Collection<T>
    {
        public event EventHandler Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Items.Add(item);
            OnChanged();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class RibbonPageCollection : RibbonCollection<RibbonPage>
    {
    }

    public class RibbonPageGroupCollection : RibbonCollection<RibbonPageGroup>
    {
    }

    /// <summary>All bar items of a ribbon.</summary>
    public class RibbonBarItems : RibbonCollection<BarItem>
    {
    }

    /// <summary>The item links of a page group.</summary>
    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
    }

    /// <summary>A ribbon page: one top menu of the ribbon's menu bar.</summary>
    public class RibbonPage : Component
    {
        private readonly RibbonPageGroupCollection _groups = new RibbonPageGroupCollection();
        private string _text = "";

        public RibbonPage()
        {
            _groups.Changed += delegate { OnChanged(); };
        }

        public RibbonPage(string text)
            : this()
        {
            _text = text;
        }

        public string Name { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; OnChanged(); }
        }

        public RibbonPageGroupCollection Groups
        {
            get { return _groups; }
        }

        internal event EventHandler Changed;

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>A group of a page: a header in the page's menu followed by its items.</summary>
    public class RibbonPageGroup : Component
    {
        private readonly RibbonPageGroupItemLinkCollection _itemLinks = new RibbonPageGroupItemLinkCollection();
        private string _text = "";

        public RibbonPageGroup()
        {
            _itemLinks.Changed += delegate { OnChanged(); };
        }

        public RibbonPageGroup(string text)
            : this()
        {
            _text = text;
        }

        public string Name { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; OnChanged(); }
        }

        public RibbonPageGroupItemLinkCollection ItemLinks
        {
            get { return _itemLinks; }
        }

        internal event EventHandler Changed;

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The ribbon, shown as a menu bar: one top menu per page; in it each group's name as a
    /// disabled header followed by the group's items (buttons and check items as menu items,
    /// sub items as sub menus, edit items as "Caption: value" opening their editor). The menu
    /// is rebuilt when pages, groups or links change (after EndInit while initialising).
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly MenuStrip _menu = new MenuStrip();
        private readonly RibbonPageCollection _pages = new RibbonPageCollection();
        private readonly RibbonBarItems _items = new RibbonBarItems();
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private readonly List<RibbonPage> _watchedPages = new List<RibbonPage>();
        private readonly List<RibbonPageGroup> _watchedGroups = new List<RibbonPageGroup>();
        private bool _initializing;

        public RibbonControl()
        {
            _menu.Dock = DockStyle.Fill;
            Controls.Add(_menu);
            Dock = DockStyle.Top;
            Height = _menu.PreferredSize.Height;
            _pages.Changed += delegate { Rebuild(); };
        }

        public RibbonPageCollection Pages
        {
            get { return _pages; }
        }

        public RibbonBarItems Items
        {
            get { return _items; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return _repositoryItems; }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            Rebuild();
        }

        private void OnPartChanged(object sender, EventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            if (_initializing)
                return;
            foreach (RibbonPage page in _watchedPages)
                page.Changed -= OnPartChanged;
            foreach (RibbonPageGroup group in _watchedGroups)
                group.Changed -= OnPartChanged;
            _watchedPages.Clear();
            _watchedGroups.Clear();

            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem item in _menu.Items)
                old.Add(item);
            _menu.Items.Clear();
            foreach (ToolStripItem item in old)
                item.Dispose();

            foreach (RibbonPage page in _pages)
            {
                page.Changed += OnPartChanged;
                _watchedPages.Add(page);
                ToolStripMenuItem top = new ToolStripMenuItem(page.Text);
                top.Name = page.Name;
                foreach (RibbonPageGroup group in page.Groups)
                {
                    group.Changed += OnPartChanged;
                    _watchedGroups.Add(group);
                    if (top.DropDownItems.Count > 0)
                        top.DropDownItems.Add(new ToolStripSeparator());
                    ToolStripMenuItem header = new ToolStripMenuItem(group.Text);
                    header.Name = group.Name;
                    header.Enabled = false;
                    header.Font = new Font(header.Font, FontStyle.Bold);
                    top.DropDownItems.Add(header);
                    foreach (BarItemLink link in group.ItemLinks)
                        top.DropDownItems.Add(link.Item.CreateMenuItem(link));
                }
                _menu.Items.Add(top);
            }
            Height = _menu.PreferredSize.Height;
        }
    }

    /// <summary>A status bar at the bottom of a ribbon form, showing its item links as a menu strip.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly MenuStrip _strip = new MenuStrip();
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();

        public RibbonStatusBar()
        {
            _strip.Dock = DockStyle.Fill;
            Controls.Add(_strip);
            Dock = DockStyle.Bottom;
            Height = _strip.PreferredSize.Height;
            _itemLinks.Changed += delegate { Rebuild(); };
        }

        public RibbonControl Ribbon { get; set; }

        public BarItemLinkCollection ItemLinks
        {
            get { return _itemLinks; }
        }

        private void Rebuild()
        {
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem item in _strip.Items)
                old.Add(item);
            _strip.Items.Clear();
            foreach (ToolStripItem item in old)
                item.Dispose();
            foreach (BarItemLink link in _itemLinks)
                _strip.Items.Add(link.Item.CreateMenuItem(link));
            Height = _strip.PreferredSize.Height;
        }
    }
}
