using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using ConveyorProject;

namespace AGV_Project
{
    /// <summary>
    /// Chooser shown before the AGV path editor: OK means a new path system, Yes edits
    /// _selected_AGV_Path_System.
    /// </summary>
    public class Select_AGV_Path_Frm : Form
    {
        public Agv_Path_System _selected_AGV_Path_System = null;

        public Select_AGV_Path_Frm()
        {
            Text = "AGV Path";
        }
    }

    /// <summary>
    /// AGV path system editor: New_AGV_Path_System builds a path system from the entered data,
    /// UpdateAGV_Path_System loads an existing one for editing.
    /// </summary>
    public class Agv_Path_Frm : Form
    {
        private ViewportLayout _vp;

        public Agv_Path_Frm(ViewportLayout vp)
        {
            _vp = vp;
            Text = "AGV Path";
        }

        public Agv_Path_System New_AGV_Path_System()
        {
            throw new NotImplementedException();
        }

        public void UpdateAGV_Path_System(Agv_Path_System agv_Path_System)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Chooser shown before the AGV editor: OK means a new AGV, Yes edits _SelectedAgv.
    /// </summary>
    public class SelecAgv_Frm : Form
    {
        public AGV _SelectedAgv = null;

        public SelecAgv_Frm()
        {
            Text = "AGV";
        }
    }

    /// <summary>
    /// AGV editor: New_AGV adds an AGV built from the entered data to a path system, UpdateAgv
    /// loads an existing AGV for editing.
    /// </summary>
    public class AGVFrm : Form
    {
        private ViewportLayout _vp;

        public AGVFrm(ViewportLayout vp)
        {
            _vp = vp;
            Text = "AGV";
        }

        public void New_AGV(Agv_Path_System agv_Path_System)
        {
            throw new NotImplementedException();
        }

        public void UpdateAgv(AGV agv)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Asks for the name and commands of a new AGV decision point.
    /// </summary>
    public class Agv_Dec_PtFrm : Form
    {
        public TextBox textBox_name = new TextBox();
        public List<Command> _ListCommand = new List<Command>();

        public Agv_Dec_PtFrm(Agv_Path_System agv_Path_System)
        {
            Text = "Decision point";
            textBox_name.Text = "Dec_" + agv_Path_System._DecidePointsList.Count.ToString();
            DecPointFrmLayout.Build(this, textBox_name);
        }
    }
}
