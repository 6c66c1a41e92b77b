// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository): editor settings shared by an editor control or a bar edit item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of one editor kind; a BarEditItem shows its value with the matching menu editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        /// <summary>Raised when a setting changes, so the editors showing it follow.</summary>
        public event EventHandler PropertiesChanged;

        protected void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A one-line text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    /// <summary>A text editor with buttons.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        private TextEditStyles _textEditStyle;

        public EditorButtonCollection Buttons { get; private set; }

        /// <summary>Standard lets the user type; the other styles only allow picking.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set { _textEditStyle = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>A drop-down list of items.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
        }

        public ComboBoxItemCollection Items { get; private set; }
    }

    /// <summary>A number editor; the value steps by Increment and stays within MinValue..MaxValue unless both are 0.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit()
        {
            Increment = 1m;
        }

        public decimal Increment { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        /// <summary>The value limited to MinValue..MaxValue (no limit when both are 0).</summary>
        public decimal Limit(decimal value)
        {
            if (MinValue == 0m && MaxValue == 0m)
                return value;
            if (value < MinValue)
                return MinValue;
            if (value > MaxValue)
                return MaxValue;
            return value;
        }
    }

    /// <summary>A check box with its caption.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnPropertiesChanged(); }
        }

        public HorzAlignment GlyphAlignment { get; set; }
    }

    /// <summary>The repository items a ribbon holds for its edit items.</summary>
    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}
