using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace ConveyorProject
{
    /// <summary>
    /// Chooser shown before the conveyor editor: OK means a new conveyor, Yes edits
    /// _SelectedConveyor.
    /// </summary>
    public class SelectConveyor_Frm : Form
    {
        public Conveyor _SelectedConveyor = null;

        public SelectConveyor_Frm()
        {
            Text = "Conveyor";
        }
    }

    /// <summary>
    /// Conveyor editor: New_Conveyor builds a conveyor from the entered data, UpdateConveyor loads
    /// an existing one for editing.
    /// </summary>
    public class ConveyorClassFrm : Form
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;

        public ConveyorClassFrm(ViewportLayout vp, TreeNode rootNode)
        {
            _vp = vp;
            _RootNode = rootNode;
            Text = "Conveyor";
        }

        public void New_Conveyor()
        {
            throw new NotImplementedException();
        }

        public void UpdateConveyor(Conveyor conveyor)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Asks for the name and commands of a new conveyor decision point.
    /// </summary>
    public class Cnv_Dec_PtFrm : Form
    {
        public TextBox textBox_name = new TextBox();
        public List<Command> _ListCommand = new List<Command>();

        public Cnv_Dec_PtFrm(Conveyor conveyor)
        {
            Text = "Decision point";
            textBox_name.Text = "Dec_" + conveyor._DecidePointsList.Count.ToString();
            DecPointFrmLayout.Build(this, textBox_name);
        }
    }

    /// <summary>
    /// Lays out the decision-point dialogs: name box, any extra controls, then OK and Cancel.
    /// </summary>
    public static class DecPointFrmLayout
    {
        public static void Build(Form frm, params Control[] controls)
        {
            int y = 12;
            foreach (Control c in controls)
            {
                c.SetBounds(12, y, 220, 22);
                frm.Controls.Add(c);
                y += 30;
            }
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(76, y, 75, 25);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(157, y, 75, 25);
            frm.Controls.Add(ok);
            frm.Controls.Add(cancel);
            frm.AcceptButton = ok;
            frm.CancelButton = cancel;
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.ClientSize = new System.Drawing.Size(244, y + 37);
        }
    }
}
