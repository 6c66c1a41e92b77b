using System;
using System.Windows.Forms;

namespace CMachine_part
{
    /// <summary>Cartesian jog page of JogMachine_Frm; _bMouseEnter is true while the mouse is over it.</summary>
    public class CartesianFrm : Form
    {
        public bool _bMouseEnter = false;

        public CartesianFrm()
        {
            Name = "CartesianFrm";
            Text = "Cartesian";
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _bMouseEnter = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _bMouseEnter = false;
            base.OnMouseLeave(e);
        }
    }
}
