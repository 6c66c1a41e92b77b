using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Geometry;

namespace ConveyorProject
{
    /// <summary>
    /// Chooser shown before the conveyor editor: OK means a new conveyor, Yes edits
    /// _SelectedConveyor.
    /// </summary>
    public class SelectConveyor_Frm : ER_Factory.SelectObjectFrm<Conveyor>
    {
        public SelectConveyor_Frm() : base("SelectConveyor_Frm", "Conveyor", ER_Factory.FactoryFrm.gRoboxFram._ConveyorDictionary) { }

        public Conveyor _SelectedConveyor
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Conveyor editor: New_Conveyor builds a conveyor from the name and the DMT model picked in
    /// the DMT explorer, UpdateConveyor loads an existing one for editing (OK then changes its
    /// model).
    /// </summary>
    public class ConveyorClassFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;
        private Conveyor _Conveyor;
        TextBox textBox_Name, textBox_Dmt;

        public ConveyorClassFrm(ViewportLayout vp, TreeNode rootNode) : base("ConveyorClassFrm", "Conveyor")
        {
            _vp = vp;
            _RootNode = rootNode;
            textBox_Name = AddField("textBox_Name", "Name", "Conveyor1");
            textBox_Dmt = AddBrowseField("textBox_Dmt", "Model (.dmtco)", ER_Factory.DmtfileExploreFrm.Pick);
            AddOkCancel();
        }

        public void New_Conveyor()
        {
            Conveyor conveyor = new Conveyor(textBox_Name.Text, _vp);
            conveyor._br = new ConvenyorBr(new Identity(), conveyor._name);
            conveyor._dmtfile = textBox_Dmt.Text;
            ER_Factory.FactoryFrm.gRoboxFram.CreateConveyor(conveyor._dmtfile, conveyor._name, conveyor);
        }

        public void UpdateConveyor(Conveyor conveyor)
        {
            _Conveyor = conveyor;
            textBox_Name.Text = conveyor._name;
            textBox_Name.ReadOnly = true;
            textBox_Dmt.Text = conveyor._dmtfile;
        }

        /// <summary>The model must exist; an edited conveyor gets the new model.</summary>
        protected override bool Check()
        {
            if (!ReadFile(textBox_Dmt))
            {
                return false;
            }
            if (_Conveyor != null && _Conveyor._dmtfile != textBox_Dmt.Text)
            {
                _Conveyor._dmtfile = textBox_Dmt.Text;
                ReplaceModel(_vp, _RootNode, _Conveyor, _Conveyor._dmtfile);
            }
            return true;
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
