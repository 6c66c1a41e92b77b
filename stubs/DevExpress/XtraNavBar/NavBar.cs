// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar): a navigation pane showing its groups as panels holding their control containers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public enum NavPaneState
    {
        Expanded,
        Collapsed
    }

    public enum NavBarGroupStyle
    {
        Default,
        LargeIconsText,
        SmallIconsText,
        LargeIconsList,
        SmallIconsList,
        ControlContainer
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group)
        {
            Group = group;
        }

        public NavBarGroup Group { get; private set; }
    }

    /// <summary>Options of the navigation pane; a change of NavPaneState collapses or expands the pane.</summary>
    public class NavPaneOptions
    {
        private readonly NavBarControl _owner;
        private NavPaneState _navPaneState;

        internal NavPaneOptions(NavBarControl owner)
        {
            _owner = owner;
        }

        public NavPaneState NavPaneState
        {
            get { return _navPaneState; }
            set
            {
                if (_navPaneState == value)
                    return;
                _navPaneState = value;
                _owner.OnNavPaneStateChanged();
            }
        }
    }

    /// <summary>The panel holding the controls of a group.</summary>
    public class NavBarGroupControlContainer : Panel
    {
        /// <summary>
        /// Keeps at least one pixel, also in a collapsed pane: Mono unmaps a window of no size and maps
        /// it again when it grows, and a shown form docked here answers the mapping by setting its
        /// bounds again before Mono marks it mapped, recursing until the stack overflows.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, 1), Math.Max(height, 1), specified);
        }
    }

    /// <summary>A group of a nav bar: a caption button of the pane and its control container.</summary>
    public class NavBarGroup : Component
    {
        private string _caption = "";
        private bool _expanded;
        private NavBarGroupControlContainer _controlContainer;

        public NavBarGroup()
        {
        }

        public NavBarGroup(string caption)
        {
            _caption = caption;
        }

        public string Name { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public int GroupClientHeight { get; set; }
        public NavBarGroupControlContainer ControlContainer
        {
            get { return _controlContainer; }
            set
            {
                _controlContainer = value;
                if (NavBar != null)
                    NavBar.UpdateGroups();
            }
        }

        /// <summary>The nav bar holding the group.</summary>
        public NavBarControl NavBar { get; internal set; }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                if (NavBar != null)
                    NavBar.UpdateGroups();
            }
        }

        /// <summary>In a navigation pane the expanded group is the active one; expanding a group activates it.</summary>
        public virtual bool Expanded
        {
            get { return _expanded; }
            set
            {
                _expanded = value;
                if (value && NavBar != null)
                    NavBar.ActiveGroup = this;
            }
        }

        internal void SetExpanded(bool value)
        {
            _expanded = value;
        }
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        private readonly NavBarControl _owner;

        internal NavBarGroupCollection(NavBarControl owner)
        {
            _owner = owner;
        }

        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups)
                Add(group);
        }

        protected override void InsertItem(int index, NavBarGroup item)
        {
            base.InsertItem(index, item);
            item.NavBar = _owner;
            _owner.OnGroupsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].NavBar = null;
            _owner.OnGroupRemoved(this[index]);
            base.RemoveItem(index);
            _owner.OnGroupsChanged();
        }

        protected override void ClearItems()
        {
            foreach (NavBarGroup group in this)
            {
                group.NavBar = null;
                _owner.OnGroupRemoved(group);
            }
            base.ClearItems();
            _owner.OnGroupsChanged();
        }
    }

    /// <summary>
    /// A navigation pane: a header with a collapse button and one button per group; the active
    /// group's control container fills the rest. The collapse button toggles
    /// OptionsNavPane.NavPaneState (raising NavPaneStateChanged); collapsed, only that button shows.
    /// </summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        private readonly ToolStrip _header = new ToolStrip();
        private readonly ToolStripButton _collapseButton = new ToolStripButton();
        private readonly NavBarGroupCollection _groups;
        private readonly NavPaneOptions _optionsNavPane;
        private NavBarGroup _activeGroup;

        public NavBarControl()
        {
            _groups = new NavBarGroupCollection(this);
            _optionsNavPane = new NavPaneOptions(this);
            _header.Dock = DockStyle.Top;
            _header.GripStyle = ToolStripGripStyle.Hidden;
            _collapseButton.Click += delegate
            {
                _optionsNavPane.NavPaneState = _optionsNavPane.NavPaneState == NavPaneState.Expanded
                    ? NavPaneState.Collapsed : NavPaneState.Expanded;
            };
            Controls.Add(_header);
            UpdateGroups();
        }

        public NavBarGroupCollection Groups
        {
            get { return _groups; }
        }

        public NavPaneOptions OptionsNavPane
        {
            get { return _optionsNavPane; }
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event EventHandler NavPaneStateChanged;

        public NavBarGroup ActiveGroup
        {
            get { return _activeGroup; }
            set
            {
                if (_activeGroup == value)
                    return;
                _activeGroup = value;
                UpdateGroups();
                if (ActiveGroupChanged != null)
                    ActiveGroupChanged(this, new NavBarGroupEventArgs(value));
            }
        }

        /// <summary>Layout waits until EndInit, when the pane has its size.</summary>
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            UpdateGroups();
            ResumeLayout(true);
        }

        internal void OnGroupsChanged()
        {
            // The first group becomes active when none is; an active group set before it was
            // added stays active.
            if (_activeGroup == null && _groups.Count > 0)
                _activeGroup = _groups[0];
            UpdateGroups();
        }

        internal void OnGroupRemoved(NavBarGroup group)
        {
            if (_activeGroup == group)
                _activeGroup = null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavBarGroupControlContainer)
                UpdateGroups();
        }

        internal void OnNavPaneStateChanged()
        {
            UpdateGroups();
            if (NavPaneStateChanged != null)
                NavPaneStateChanged(this, EventArgs.Empty);
        }

        /// <summary>Shows the header buttons and the active group's container for the current state.</summary>
        internal void UpdateGroups()
        {
            bool expanded = _optionsNavPane.NavPaneState == NavPaneState.Expanded;
            ToolStripItem[] old = new ToolStripItem[_header.Items.Count];
            _header.Items.CopyTo(old, 0);
            _header.Items.Clear();
            foreach (ToolStripItem item in old)
            {
                if (item != _collapseButton)
                    item.Dispose();
            }
            _collapseButton.Text = expanded ? "\u00AB" : "\u00BB";
            _header.Items.Add(_collapseButton);
            foreach (NavBarGroup group in _groups)
            {
                group.SetExpanded(group == _activeGroup);
                if (!expanded)
                    continue;
                NavBarGroup shown = group;
                ToolStripButton button = new ToolStripButton(group.Caption);
                button.Checked = group == _activeGroup;
                button.Click += delegate { ActiveGroup = shown; };
                _header.Items.Add(button);
            }
            foreach (NavBarGroup group in _groups)
            {
                NavBarGroupControlContainer container = group.ControlContainer;
                if (container == null)
                    continue;
                bool visible = expanded && group == _activeGroup;
                if (visible)
                {
                    container.Dock = DockStyle.Fill;
                    container.BringToFront();
                }
                container.Visible = visible;
            }
        }
    }
}
