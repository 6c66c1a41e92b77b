using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace CMachine_part
{
    /// <summary>
    /// Link editor panel (docked "MotionLinks"): shows the father block a new link is added to
    /// and checks machine names. It also keeps the viewport the machine classes work in.
    /// </summary>
    public class Machine_Part_Frm : Form
    {
        public static ViewportLayout _vp;
        /// <summary>Tooltip of the simulation button while the simulation runs / is stopped.</summary>
        public static string _ChineseToolTipText_Simulate = "仿真运行中";
        public static string _ChineseToolTipText_SimulateStop = "仿真已停止";

        /// <summary>Block the next link is added to.</summary>
        public Block _FatherBlock;
        public TextBox Machine_Name;
        TreeNode _MachinesRootNode;

        public Machine_Part_Frm(ViewportLayout vp, TreeNode machinesRootNode)
        {
            _vp = vp;
            Machine_part._vp = vp;
            _MachinesRootNode = machinesRootNode;

            Label label = new Label();
            label.Text = "Father";
            label.AutoSize = true;
            label.Location = new Point(8, 11);
            Machine_Name = new TextBox();
            Machine_Name.Name = "Machine_Name";
            Machine_Name.ReadOnly = true;
            Machine_Name.Location = new Point(60, 8);
            Machine_Name.Width = 200;
            Machine_Name.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

            Name = "Machine_Part_Frm";
            Text = "Machine Part";
            ClientSize = new Size(270, 120);
            Controls.Add(label);
            Controls.Add(Machine_Name);
        }

        /// <summary>
        /// The name a new machine gets, or "" when the name is empty, holds '.', '/' or '\' (they
        /// separate names in menus and tree paths) or is already used by a block.
        /// </summary>
        public string Check_MachineName(string name)
        {
            if (name == null)
            {
                return "";
            }
            name = name.Trim();
            if (name == "" || name.IndexOfAny(new char[] { '.', '/', '\\' }) != -1 || _vp.Blocks.ContainsKey(name))
            {
                return "";
            }
            return name;
        }

        /// <summary>Adds a new link with its axis under _FatherBlock.</summary>
        public void New_Part()
        {
            throw new NotImplementedException();
        }

        /// <summary>Shows a link of a machine for editing.</summary>
        public void UpdateFrm(Machine_part part)
        {
            throw new NotImplementedException();
        }
    }
}
