// Stand-in for DevExpress WinForms (DevExpress.Utils): appearance settings, alignment and super tooltips.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace DevExpress.Utils
{
    /// <summary>Horizontal alignment of a glyph or text.</summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>Which appearance values are in use.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    /// <summary>
    /// Colours and font of a control. A control that owns it applies every value that is set;
    /// Changed tells the owner.
    /// </summary>
    public class AppearanceObject
    {
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Font _font;

        /// <summary>Default font of the editors; the stand-in only keeps it.</summary>
        public static Font DefaultFont { get; set; }

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
        }

        public AppearanceOptions Options { get; private set; }

        public event EventHandler Changed;

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; Options.UseFont = true; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>One line of a super tooltip.</summary>
    public class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    /// <summary>Body line of a super tooltip.</summary>
    public class ToolTipItem : BaseToolTipItem
    {
    }

    /// <summary>Title line of a super tooltip.</summary>
    public class ToolTipTitleItem : BaseToolTipItem
    {
    }

    public class ToolTipItemCollection : List<BaseToolTipItem>
    {
    }

    /// <summary>A tooltip made of lines; shown as plain tooltip text, one line per item.</summary>
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new ToolTipItemCollection();
        }

        public ToolTipItemCollection Items { get; private set; }

        /// <summary>The lines joined, as shown in a plain tooltip.</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (BaseToolTipItem item in Items)
            {
                if (sb.Length > 0)
                    sb.Append(Environment.NewLine);
                sb.Append(item.Text);
            }
            return sb.ToString();
        }
    }
}
