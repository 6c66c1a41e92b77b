// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): XtraForm and the editors, each its Windows Forms counterpart.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Frame effect of a skinned form; the Windows Forms frame is kept.</summary>
    public enum FormBorderEffect
    {
        Default,
        None,
        Shadow,
        Glow
    }

    /// <summary>How a LabelControl sizes itself to its text.</summary>
    public enum LabelAutoSizeMode
    {
        Default,
        Horizontal,
        Vertical,
        None
    }

    /// <summary>A Form with DevExpress appearance settings.</summary>
    public class XtraForm : Form
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public XtraForm()
        {
            _appearance.Changed += delegate
            {
                // Skinned child editors keep their own text colour, so only the back colour is applied.
                if (_appearance.Options.UseBackColor)
                    BackColor = _appearance.BackColor;
            };
        }

        /// <summary>
        /// This stub stores FormBorderEffect but never applies it, so the form keeps the plain
        /// Windows Forms frame; DevExpress draws the chosen shadow or glow around a skinned form.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }
    }

    /// <summary>Shows plain tooltips for the stand-in buttons.</summary>
    internal static class EditorToolTips
    {
        private static ToolTip _toolTip;

        public static void Set(Control control, string title, string text, SuperToolTip superTip)
        {
            // A SuperTip is shown only as the plain text of its ToString, and it replaces both
            // title and text; DevExpress draws a super tooltip as a rich, formatted tooltip.
            // Without a SuperTip, the title and text are joined on separate lines of one plain
            // tooltip.
            string shown = superTip != null ? superTip.ToString() : text;
            if (!string.IsNullOrEmpty(title) && superTip == null)
                shown = string.IsNullOrEmpty(shown) ? title : title + Environment.NewLine + shown;
            if (_toolTip == null)
                _toolTip = new ToolTip();
            _toolTip.SetToolTip(control, shown);
        }
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : Button
    {
        private string _toolTip;
        private string _toolTipTitle;
        private SuperToolTip _superTip;

        /// <summary>
        /// This stub never reads ButtonStyle, so the button keeps the Windows Forms border whatever
        /// style is set; DevExpress draws the button's border to match the chosen style.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }

        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; EditorToolTips.Set(this, _toolTipTitle, _toolTip, _superTip); }
        }

        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { _toolTipTitle = value; EditorToolTips.Set(this, _toolTipTitle, _toolTip, _superTip); }
        }

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set { _superTip = value; EditorToolTips.Set(this, _toolTipTitle, _toolTip, _superTip); }
        }
    }

    /// <summary>A push button that stays down when checked.</summary>
    public class CheckButton : CheckBox
    {
        private string _toolTip;
        private string _toolTipTitle;

        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        public BorderStyles ButtonStyle { get; set; }

        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; EditorToolTips.Set(this, _toolTipTitle, _toolTip, null); }
        }

        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { _toolTipTitle = value; EditorToolTips.Set(this, _toolTipTitle, _toolTip, null); }
        }
    }

    /// <summary>A text label; it sizes itself to its text unless AutoSizeMode says otherwise.</summary>
    public class LabelControl : Label
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            _appearance.Changed += delegate
            {
                if (_appearance.Options.UseBackColor)
                    BackColor = _appearance.BackColor;
                if (_appearance.Options.UseForeColor)
                    ForeColor = _appearance.ForeColor;
                if (_appearance.Options.UseFont && _appearance.Font != null)
                    Font = _appearance.Font;
            };
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        /// <summary>Vertical and None keep the given width and wrap the text in it.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                // Vertical only turns off AutoSize here, so the label keeps both its width and its
                // height and wraps text within them; DevExpress keeps the width but grows the
                // height to fit the wrapped text.
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }
    }

    /// <summary>A group box with a caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A one-line text editor. EditValue is the edited value; typing makes it the typed text,
    /// and every change raises EditValueChanged.
    /// </summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit _properties;
        private object _editValue;
        private bool _syncing;

        public TextEdit()
            : this(new RepositoryItemTextEdit())
        {
        }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            _properties = properties;
        }

        public RepositoryItemTextEdit Properties
        {
            get { return _properties; }
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                _syncing = true;
                try
                {
                    base.Text = FormatEditValue(value);
                }
                finally
                {
                    _syncing = false;
                }
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>The text shown for a value.</summary>
        protected virtual string FormatEditValue(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The value that typed text stands for.</summary>
        protected virtual object ParseEditValue(string text, object oldValue)
        {
            return text;
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_syncing)
            {
                object value = ParseEditValue(base.Text, _editValue);
                if (!Equals(value, _editValue))
                {
                    _editValue = value;
                    OnEditValueChanged(EventArgs.Empty);
                }
            }
            base.OnTextChanged(e);
        }
    }

    /// <summary>
    /// A number editor: EditValue is a decimal; the Up/Down keys and the mouse wheel step it by
    /// Properties.Increment.
    /// </summary>
    public class SpinEdit : TextEdit
    {
        public SpinEdit()
            : base(new RepositoryItemSpinEdit())
        {
            EditValue = 0m;
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); }
            set { EditValue = Properties.Limit(value); }
        }

        protected override object ParseEditValue(string text, object oldValue)
        {
            decimal value;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                return Properties.Limit(value);
            return oldValue;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Value = Value + (e.KeyCode == Keys.Up ? Properties.Increment : -Properties.Increment);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Value = Value + (e.Delta > 0 ? Properties.Increment : -Properties.Increment);
            base.OnMouseWheel(e);
        }
    }

    /// <summary>
    /// A drop-down list of Properties.Items. EditValue is the chosen item (or the typed text);
    /// choosing an item or setting SelectedIndex changes it.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox _properties = new RepositoryItemComboBox();
        private object _editValue;
        private bool _syncing;

        public ComboBoxEdit()
        {
            _properties.Items.Changed += delegate { FillItems(); };
            _properties.PropertiesChanged += delegate { ApplyStyle(); };
            ApplyStyle();
        }

        public RepositoryItemComboBox Properties
        {
            get { return _properties; }
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                ShowEditValue();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }

        private void ApplyStyle()
        {
            DropDownStyle = _properties.TextEditStyle == TextEditStyles.Standard
                ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            ShowEditValue();
        }

        private void FillItems()
        {
            _syncing = true;
            try
            {
                Items.Clear();
                foreach (object item in _properties.Items)
                    Items.Add(item);
            }
            finally
            {
                _syncing = false;
            }
            ShowEditValue();
        }

        private void ShowEditValue()
        {
            int index = _properties.Items.IndexOf(_editValue);
            bool wasSyncing = _syncing;
            _syncing = true;
            try
            {
                if (base.SelectedIndex != index && index < Items.Count)
                    base.SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                    base.Text = Convert.ToString(_editValue, CultureInfo.CurrentCulture);
            }
            finally
            {
                _syncing = wasSyncing;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!_syncing)
            {
                int index = base.SelectedIndex;
                object value = index >= 0 ? Items[index] : null;
                if (!Equals(value, _editValue))
                {
                    _editValue = value;
                    OnEditValueChanged(EventArgs.Empty);
                }
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_syncing && base.SelectedIndex < 0)
            {
                string text = base.Text;
                if (!Equals(text, Convert.ToString(_editValue, CultureInfo.CurrentCulture)))
                {
                    _editValue = text;
                    OnEditValueChanged(EventArgs.Empty);
                }
            }
            base.OnTextChanged(e);
        }
    }

    /// <summary>A check box; its caption is Properties.Caption.</summary>
    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit _properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            _properties.PropertiesChanged += delegate
            {
                if (_properties.Caption != null)
                    Text = _properties.Caption;
            };
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return _properties; }
        }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = Convert.ToBoolean(value, CultureInfo.CurrentCulture); }
        }
    }
}
