using System;
using System.Windows.Forms;

namespace CMachine_part
{
    /// <summary>Joint jog page of JogMachine_Frm.</summary>
    public class JointFrm : Form
    {
        public JointFrm()
        {
            Name = "JointFrm";
            Text = "Joint";
        }
    }
}
