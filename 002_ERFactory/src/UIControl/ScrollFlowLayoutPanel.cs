using System;
using System.Windows.Forms;

namespace UIControl
{
    /// <summary>
    /// Flow panel of tiles that scrolls with the mouse wheel as soon as the mouse is over it.
    /// </summary>
    public class ScrollFlowLayoutPanel : FlowLayoutPanel
    {
        protected override void OnMouseEnter(EventArgs e)
        {
            // The wheel goes to the focused control, so the panel takes the focus.
            Focus();
            base.OnMouseEnter(e);
        }
    }
}
