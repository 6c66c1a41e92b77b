// Stand-in for DevExpress WinForms (DevExpress.XtraBars): bar items and their links, shown as Windows Forms menu items that a user can click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Data of a click on a bar item: the item and the link that was clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    public enum BarButtonStyle
    {
        Default,
        DropDown,
        Check,
        CheckDropDown
    }

    /// <summary>One place where an item is shown (a ribbon page group or a sub menu).</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    /// <summary>The links of a group or sub menu; Changed tells the menus that show them.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _links = new List<BarItemLink>();

        public event EventHandler Changed;

        public int Count
        {
            get { return _links.Count; }
        }

        public BarItemLink this[int index]
        {
            get { return _links[index]; }
        }

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            _links.Add(link);
            OnChanged();
            return link;
        }

        public void Remove(BarItemLink link)
        {
            if (_links.Remove(link))
                OnChanged();
        }

        public void Clear()
        {
            _links.Clear();
            OnChanged();
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return _links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _links.GetEnumerator();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A command of a bar or ribbon. Each link of it is shown as a menu item; the menu items
    /// follow the item's Caption, Enabled, Visibility and tooltip, and a click on one raises
    /// ItemClick.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _views = new List<ToolStripItem>();
        private string _caption = "";
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private SuperToolTip _superTip;

        public string Name { get; set; }
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; UpdateViews(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; UpdateViews(); }
        }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; UpdateViews(); }
        }

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set { _superTip = value; UpdateViews(); }
        }

        protected virtual void OnClick(BarItemLink link)
        {
            if (!_enabled)
                return;
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>Makes the menu item that shows the given link of this item.</summary>
        internal ToolStripItem CreateMenuItem(BarItemLink link)
        {
            ToolStripItem view = CreateView(link);
            _views.RemoveAll(v => v.IsDisposed);
            _views.Add(view);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateView(BarItemLink link)
        {
            ToolStripMenuItem view = new ToolStripMenuItem();
            view.Click += delegate { OnClick(link); };
            return view;
        }

        /// <summary>The menu items that currently show this item.</summary>
        protected IEnumerable<ToolStripItem> Views
        {
            get
            {
                _views.RemoveAll(v => v.IsDisposed);
                return _views.ToArray();
            }
        }

        protected void UpdateViews()
        {
            foreach (ToolStripItem view in Views)
                UpdateView(view);
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            view.Text = _caption;
            view.Enabled = _enabled;
            view.Available = _visibility != BarItemVisibility.Never;
            view.ToolTipText = _superTip != null ? _superTip.ToString() : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStripItem view in Views)
                    view.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A button; with ButtonStyle Check a click toggles Down.</summary>
    public class BarButtonItem : BarItem
    {
        private bool _down;

        public BarButtonStyle ButtonStyle { get; set; }

        public event ItemClickEventHandler DownChanged;

        public bool Down
        {
            get { return _down; }
            set
            {
                if (_down == value)
                    return;
                _down = value;
                UpdateViews();
                if (DownChanged != null)
                    DownChanged(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            if (Enabled && (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown))
                Down = !Down;
            base.OnClick(link);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ((ToolStripMenuItem)view).Checked = _down;
        }
    }

    /// <summary>A check item: a click toggles Checked; every change of Checked raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                UpdateViews();
                if (CheckedChanged != null)
                    CheckedChanged(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            if (Enabled)
                Checked = !Checked;
            base.OnClick(link);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ((ToolStripMenuItem)view).Checked = _checked;
        }
    }

    /// <summary>A caption shown as text.</summary>
    public class BarStaticItem : BarItem
    {
    }

    /// <summary>A sub menu holding the items of its links.</summary>
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();

        public BarSubItem()
        {
            _itemLinks.Changed += delegate
            {
                foreach (ToolStripItem view in Views)
                    FillSubMenu((ToolStripMenuItem)view);
            };
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return _itemLinks; }
        }

        public BarItemLink AddItem(BarItem item)
        {
            return _itemLinks.Add(item);
        }

        protected override ToolStripItem CreateView(BarItemLink link)
        {
            ToolStripMenuItem view = (ToolStripMenuItem)base.CreateView(link);
            FillSubMenu(view);
            return view;
        }

        private void FillSubMenu(ToolStripMenuItem view)
        {
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem child in view.DropDownItems)
                old.Add(child);
            view.DropDownItems.Clear();
            foreach (ToolStripItem child in old)
                child.Dispose();
            foreach (BarItemLink link in _itemLinks)
                view.DropDownItems.Add(link.Item.CreateMenuItem(link));
        }
    }

    /// <summary>
    /// An item holding a value edited in its editor (Edit): a combo box for a
    /// RepositoryItemComboBox, a text box otherwise (numbers for a RepositoryItemSpinEdit).
    /// The menu item shows "Caption: value" and opens the editor; every change of EditValue
    /// raises EditValueChanged.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private RepositoryItem _edit;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit
        {
            get { return _edit; }
            set { _edit = value; UpdateViews(); }
        }

        public int EditWidth { get; set; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                UpdateViews();
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }

        private sealed class EditView : ToolStripMenuItem
        {
            public ToolStripItem Editor;
            public bool Updating;
        }

        protected override ToolStripItem CreateView(BarItemLink link)
        {
            EditView view = new EditView();
            view.Click += delegate { OnClick(link); };
            RepositoryItemComboBox combo = _edit as RepositoryItemComboBox;
            if (combo != null)
            {
                ToolStripComboBox box = new ToolStripComboBox();
                box.DropDownStyle = combo.TextEditStyle == TextEditStyles.Standard
                    ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                box.SelectedIndexChanged += delegate
                {
                    if (!view.Updating && box.SelectedIndex >= 0)
                        EditValue = box.SelectedItem;
                };
                box.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter && box.SelectedIndex < 0)
                        EditValue = box.Text;
                };
                view.Editor = box;
            }
            else
            {
                ToolStripTextBox box = new ToolStripTextBox();
                box.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter)
                        CommitText(view, box.Text);
                };
                box.Leave += delegate { CommitText(view, box.Text); };
                // Under Mono the menu takes Enter and the box gets no Leave: closing its menu commits too,
                // once Mono has gone through the menu's items (renaming the item lays the menu out anew).
                view.DropDownClosed += delegate { view.Owner.BeginInvoke(new MethodInvoker(delegate { CommitText(view, box.Text); })); };
                view.Editor = box;
            }
            // Mono's host disposes its box even from the finalizer, which lays out the menu off the UI thread.
            GC.SuppressFinalize(view.Editor);
            view.DropDownItems.Add(view.Editor);
            view.DropDownOpening += delegate { UpdateView(view); };
            return view;
        }

        /// <summary>Takes typed text as the new value; text that is no number leaves a number editor unchanged.</summary>
        private void CommitText(EditView view, string text)
        {
            if (view.Updating)
                return;
            RepositoryItemSpinEdit spin = _edit as RepositoryItemSpinEdit;
            if (spin != null)
            {
                decimal value;
                if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                    EditValue = spin.Limit(value);
                else
                    UpdateView(view);
                return;
            }
            EditValue = text;
        }

        protected override void UpdateView(ToolStripItem item)
        {
            base.UpdateView(item);
            EditView view = (EditView)item;
            string value = Convert.ToString(_editValue, CultureInfo.CurrentCulture);
            view.Text = string.IsNullOrEmpty(Caption) ? value : Caption + ": " + value;
            view.Updating = true;
            try
            {
                ToolStripComboBox box = view.Editor as ToolStripComboBox;
                RepositoryItemComboBox combo = _edit as RepositoryItemComboBox;
                if (box != null && combo != null)
                {
                    box.Items.Clear();
                    foreach (object entry in combo.Items)
                        box.Items.Add(entry);
                    int index = combo.Items.IndexOf(_editValue);
                    box.SelectedIndex = index;
                    if (index < 0 && box.DropDownStyle != ComboBoxStyle.DropDownList)
                        box.Text = value;
                }
                else if (view.Editor != null)
                {
                    view.Editor.Text = value;
                }
            }
            finally
            {
                view.Updating = false;
            }
        }
    }
}
