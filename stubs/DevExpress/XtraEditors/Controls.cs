// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls): editor buttons, styles and the combo item list.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Kind of a button drawn inside an editor.</summary>
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        Ellipsis,
        Combo,
        DropDown,
        Plus,
        Minus
    }

    /// <summary>Border style of a button or editor; the Windows Forms look is kept.</summary>
    public enum BorderStyles
    {
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003,
        Default
    }

    /// <summary>How the text box part of a button editor behaves.</summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    /// <summary>A button inside an editor (the drop-down arrow of a combo, the arrows of a spin editor).</summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    /// <summary>The items of a combo editor; Changed tells the editors that show them.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;

        public void AddRange(object[] items)
        {
            foreach (object item in items)
                Items.Add(item);
            OnChanged();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, object item)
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

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
